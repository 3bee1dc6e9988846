CREATE TABLE Articles (memberID INTEGER, articleName TEXT);
CREATE TABLE Comments (memberID INTEGER, articleName TEXT);
