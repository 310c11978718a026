-- Tables of the MobileTravelGuide catalog. Each table's first column is its IDENTITY key; the
-- other columns follow the order that the INSERT statements and the Excel import rely on.

CREATE TABLE Categories
(
    CategoryId int IDENTITY(1,1) PRIMARY KEY,
    CategoryName nvarchar(255)
);

CREATE TABLE Conversations
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    LanguageId int,
    CategoryId int,
    [Content] nvarchar(4000),
    BatchId int
);

CREATE TABLE Countries
(
    CountryId int IDENTITY(1,1) PRIMARY KEY,
    CountryName nvarchar(255),
    Flag nvarchar(255),
    Description nvarchar(4000)
);

CREATE TABLE Languages
(
    LanguageId int IDENTITY(1,1) PRIMARY KEY,
    LanguageName nvarchar(255),
    Flag nvarchar(255)
);

CREATE TABLE Provinces
(
    ProvinceId int IDENTITY(1,1) PRIMARY KEY,
    ProvinceName nvarchar(255),
    CountryId int,
    Description nvarchar(4000)
);

CREATE TABLE Hospitals
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    Address nvarchar(255),
    Name nvarchar(255),
    Rank int,
    Description nvarchar(4000),
    PhoneNumber nvarchar(50),
    Fax nvarchar(50),
    X float,
    Y float,
    ProvinceId int,
    Image1 nvarchar(255),
    Image2 nvarchar(255),
    Image3 nvarchar(255),
    Image4 nvarchar(255),
    [View] int
);

CREATE TABLE Restaurants
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    Address nvarchar(255),
    Name nvarchar(255),
    Rank int,
    Description nvarchar(4000),
    PhoneNumber nvarchar(50),
    Fax nvarchar(50),
    X float,
    Y float,
    ProvinceId int,
    Image1 nvarchar(255),
    Image2 nvarchar(255),
    Image3 nvarchar(255),
    Image4 nvarchar(255),
    [View] int
);

CREATE TABLE Hotels
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    Address nvarchar(255),
    Name nvarchar(255),
    Rank int,
    Description nvarchar(4000),
    PhoneNumber nvarchar(50),
    Fax nvarchar(50),
    X float,
    Y float,
    ProvinceId int,
    Image1 nvarchar(255),
    Image2 nvarchar(255),
    Image3 nvarchar(255),
    Image4 nvarchar(255),
    [View] int
);

CREATE TABLE Landscapes
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    Address nvarchar(255),
    Name nvarchar(255),
    Rank int,
    Description nvarchar(4000),
    PhoneNumber nvarchar(50),
    Fax nvarchar(50),
    X float,
    Y float,
    ProvinceId int,
    Image1 nvarchar(255),
    Image2 nvarchar(255),
    Image3 nvarchar(255),
    Image4 nvarchar(255),
    [View] int
);

CREATE TABLE Transportations
(
    Id int IDENTITY(1,1) PRIMARY KEY,
    Address nvarchar(255),
    Name nvarchar(255),
    Rank int,
    Description nvarchar(4000),
    PhoneNumber nvarchar(50),
    Fax nvarchar(50),
    X float,
    Y float,
    ProvinceId int,
    Image1 nvarchar(255),
    Image2 nvarchar(255),
    Image3 nvarchar(255),
    Image4 nvarchar(255),
    [View] int
);
