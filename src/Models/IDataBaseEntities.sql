CREATE TABLE IF NOT EXISTS "User" (
    "UId" INTEGER PRIMARY KEY AUTOINCREMENT,
    "FirstName" nvarchar,
    "LastName" nvarchar,
    "UserName" nvarchar,
    "Password" nvarchar,
    "Mobile" nvarchar,
    "Address" nvarchar,
    "City" nvarchar
);
CREATE TABLE IF NOT EXISTS "FindFamily" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "FirstName" nvarchar,
    "LastName" nvarchar,
    "Color" nvarchar,
    "Age" int,
    "Gender" nvarchar,
    "dateTime" datetime,
    "ImageSource" nvarchar,
    "Detail" nvarchar,
    "PlaceWM" nvarchar,
    "City" nvarchar,
    "UID" int
);
CREATE TABLE IF NOT EXISTS "FindPerson" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "FirstName" nvarchar,
    "LastName" nvarchar,
    "Color" nvarchar,
    "Age" int,
    "Gender" nvarchar,
    "dateTime" datetime,
    "ImageSource" nvarchar,
    "Detail" nvarchar,
    "PlaceWF" nvarchar,
    "City" nvarchar,
    "UID" int
);
