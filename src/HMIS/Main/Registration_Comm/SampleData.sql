-- A few patients for trying the program; scripts/run.sh start loads it.
REPLACE INTO Patients (PatientID, RegistrationDate, FullName, Relationship, RelationshipFullName, isMale, Age, Address, ContactNumber, NICNo) VALUES
(1, '2026-12-01 09:10:00', 'Ahmed Raza', 'S/O', 'Raza Khan', TRUE, 34, '12 Mall Road, Lahore', '0300-1234567', '35202-1234567-1'),
(2, '2026-12-01 11:45:00', 'Ayesha Bibi', 'W/O', 'Imran Ali', FALSE, 28, '7 Canal View, Lahore', '0321-7654321', '35202-7654321-2'),
(3, '2026-12-03 14:20:00', 'Bilal Hussain', 'S/O', 'Hussain Shah', TRUE, 8, '45 Model Town, Lahore', '0333-1112223', ''),
(4, '2026-12-05 08:05:00', 'Fatima Noor', 'D/O', 'Noor Ahmed', FALSE, 61, '3 Garden Town, Lahore', '0345-9998887', '35201-9998887-4'),
(5, '2026-12-05 16:30:00', 'Usman Tariq', 'S/O', 'Tariq Mehmood', TRUE, 45, '88 Johar Town, Lahore', '0301-5554443', '35202-5554443-5'),
(6, '2026-12-08 10:00:00', 'Sana Javed', 'D/O', 'Javed Iqbal', FALSE, 19, '21 Faisal Town, Lahore', '0322-4445556', '35202-4445556-6');
