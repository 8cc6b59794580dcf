-- The two databases of the connection strings (CORE_CEM = smart, Vista = vista) and the T-SQL
-- functions that the given SQL calls.
CREATE DATABASE IF NOT EXISTS smart CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE IF NOT EXISTS vista CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

CREATE FUNCTION smart.getdate() RETURNS DATETIME NOT DETERMINISTIC RETURN NOW();
CREATE FUNCTION vista.getdate() RETURNS DATETIME NOT DETERMINISTIC RETURN NOW();
