-- The stand-in's own data: a small shop database for the ObjectFormatter job.
CREATE TABLE Product (Id INTEGER, Name TEXT, Stock INTEGER, Note TEXT);
INSERT INTO Product VALUES (1, 'Tea', 12, 'green');
INSERT INTO Product VALUES (2, 'Coffee', 3000000000, NULL);
