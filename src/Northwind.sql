CREATE TABLE Customers (CustomerID nvarchar PRIMARY KEY, CompanyName nvarchar NOT NULL, ContactName nvarchar, ContactTitle nvarchar,
  Address nvarchar, City nvarchar, Region nvarchar, PostalCode nvarchar, Country nvarchar, Phone nvarchar, Fax nvarchar);
CREATE TABLE Products (ProductID int PRIMARY KEY, ProductName nvarchar NOT NULL);
CREATE TABLE Suppliers (SupplierID int PRIMARY KEY, CompanyName nvarchar NOT NULL);
CREATE TRIGGER ProductID AFTER INSERT ON Products BEGIN UPDATE Products SET ProductID = NEW.rowid WHERE rowid = NEW.rowid; END;
CREATE TRIGGER SupplierID AFTER INSERT ON Suppliers BEGIN UPDATE Suppliers SET SupplierID = NEW.rowid WHERE rowid = NEW.rowid; END;
INSERT INTO Customers (CustomerID, CompanyName, City) VALUES ('ALFKI', 'Alfreds Futterkiste', 'Berlin'),
  ('BLAUS', 'Blauer See Delikatessen', 'Mannheim'), ('BONAP', 'Bon app''', 'Marseille');
INSERT INTO Products (ProductName) VALUES ('Chai'), ('Chang');
INSERT INTO Suppliers (CompanyName) VALUES ('Exotic Liquids'), ('Pavlova Ltd');
