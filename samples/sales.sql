-- Makes the sample template's database: sqlite3 samples/sales.db < samples/sales.sql
CREATE TABLE sales(year INTEGER, week INTEGER, amount INTEGER);
WITH RECURSIVE w(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM w WHERE n < 52)
INSERT INTO sales SELECT 2020, n, 1000 + n * 37 % 500 FROM w;
WITH RECURSIVE w(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM w WHERE n < 10)
INSERT INTO sales SELECT 2021, n, 800 + n * 53 % 400 FROM w;
