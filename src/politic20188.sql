-- Builds the placeholder question database (the official catalogue can't be had here):
--   rm -f Resources/raw/politic20188.db && sqlite3 Resources/raw/politic20188.db < politic20188.sql
-- qnum 1-300: general questions (stadt 0), with an Arabic text; 301-460: ten for each state
-- (stadt 1-16 in the order of DbHelper.getnumstadt), German only. A few name a drawable in qimg.
CREATE TABLE question (
    qnum INTEGER PRIMARY KEY, qde TEXT, ade TEXT, bde TEXT, cde TEXT, dde TEXT, correctde TEXT,
    qar TEXT, aar TEXT, bar TEXT, car TEXT, dar TEXT, correctnum INTEGER, qtype INTEGER, qimg TEXT,
    stadt INTEGER, selectedanswer INTEGER, int1 INTEGER, qlevel INTEGER);
CREATE TABLE options1 (id INTEGER PRIMARY KEY, stadt INTEGER);
INSERT INTO options1 (id, stadt) VALUES (1, 1);

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 460),
q AS (SELECT i, i % 4 + 1 AS c, i <= 300 AS general FROM n)
INSERT INTO question
SELECT i, 'Frage ' || i, 'Frage ' || i || ', Antwort A', 'Frage ' || i || ', Antwort B',
    'Frage ' || i || ', Antwort C', 'Frage ' || i || ', Antwort D',
    'Frage ' || i || ', Antwort ' || char(64 + c),
    CASE WHEN general THEN 'السؤال ' || i END, CASE WHEN general THEN 'السؤال ' || i || '، الجواب أ' END,
    CASE WHEN general THEN 'السؤال ' || i || '، الجواب ب' END, CASE WHEN general THEN 'السؤال ' || i || '، الجواب ج' END,
    CASE WHEN general THEN 'السؤال ' || i || '، الجواب د' END,
    c, 0, CASE WHEN i IN (21, 55, 209) THEN 'Bild' || i END,
    CASE WHEN general THEN 0 ELSE (i - 301) / 10 + 1 END, 0, 0, 0
FROM q;
