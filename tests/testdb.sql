CREATE USER IF NOT EXISTS 'repair'@'localhost' IDENTIFIED BY 'repair';
GRANT SELECT, INSERT, PROCESS, SUPER ON *.* TO 'repair'@'localhost';
CREATE DATABASE IF NOT EXISTS repairtest;
CREATE TABLE IF NOT EXISTS repairtest.items (id INT PRIMARY KEY, name VARCHAR(20)) ENGINE=MyISAM;
REPLACE INTO repairtest.items VALUES (1, 'one'), (2, 'two'), (3, 'three');
