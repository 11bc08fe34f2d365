CREATE TABLE [Award] ([Name] nvarchar, [Description] nvarchar, [TargetStateNumber] real, [CurrentStateNumber] real, [AwardID] INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE [Notebook] ([Name] nvarchar, [Path] nvarchar, [UserId] int, [NotebookID] INTEGER PRIMARY KEY AUTOINCREMENT, [Password] nvarchar NOT NULL);
CREATE TABLE [sysDBInfo] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Version] int NOT NULL);
CREATE TABLE [User] ([FirstName] nvarchar, [LastName] nvarchar, [LoginName] nvarchar, [Password] nvarchar, [UserID] INTEGER PRIMARY KEY AUTOINCREMENT);
