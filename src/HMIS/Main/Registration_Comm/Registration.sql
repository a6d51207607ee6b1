-- Schema for SqlRegistrationProvider, on MariaDB; scripts/run.sh loads it. It can be loaded again.
CREATE TABLE IF NOT EXISTS Patients (
    PatientID INT AUTO_INCREMENT PRIMARY KEY,
    RegistrationDate DATETIME NOT NULL,
    FullName VARCHAR(100) NOT NULL,
    Relationship VARCHAR(20),
    RelationshipFullName VARCHAR(100),
    isMale BOOLEAN NOT NULL,
    Age INT,
    Address VARCHAR(200),
    ContactNumber VARCHAR(30),
    NICNo VARCHAR(30),
    INDEX (RegistrationDate)
);

-- The patients registered from fromDate to toDate, both included.
DROP PROCEDURE IF EXISTS GetPatientsByRegistrationDateLimit;
CREATE PROCEDURE GetPatientsByRegistrationDateLimit(IN fromDate DATETIME, IN toDate DATETIME)
    SELECT FullName, Relationship, RelationshipFullName, isMale, Age, Address, ContactNumber, NICNo
    FROM Patients
    WHERE RegistrationDate BETWEEN fromDate AND toDate
    ORDER BY RegistrationDate, PatientID;
