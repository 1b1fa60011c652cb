// Stand-in for the Android device: runs the app and reads the user's commands, one a line.
using System;
using System.IO;
using System.Reflection;

namespace Device
{
    public static class Program
    {
        public static int Main()
        {
            var phone = new Phone(Assembly.Load("politik2019"), Path.Combine(AppContext.BaseDirectory, "appdata"));
            Console.Write(phone.Launch());
            string line;
            while (!phone.Closed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim() != "")
                    Console.Write(phone.Do(line));
            }
            return 0;
        }
    }
}
