CREATE TABLE productlevel (ProductLevelID INT PRIMARY KEY, ProductLevelName VARCHAR(100) NOT NULL);
CREATE TABLE staffroleinventoryview (StaffRoleID INT NOT NULL, ProductLevelID INT NOT NULL, PRIMARY KEY (StaffRoleID, ProductLevelID));
INSERT INTO productlevel VALUES (1, 'Main Shop');
