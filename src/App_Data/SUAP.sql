-- SUAP database (connection string "SUAP"), as Models/Mapping/VisualizzaMap maps it.
CREATE TABLE [dbo].[Visualizza] (
    [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [VisId] INT NOT NULL,
    [VisDenominazione] NVARCHAR(128) NOT NULL,
    [VisIndirizzo] NVARCHAR(128) NOT NULL,
    [VisLatitude] NVARCHAR(128) NOT NULL,
    [VisLongitude] NVARCHAR(128) NOT NULL,
    [VisGiorni] NVARCHAR(128) NOT NULL,
    [VisApertura] NVARCHAR(128) NOT NULL,
    [VisTelefono] NVARCHAR(128) NOT NULL,
    [VisContatti] NVARCHAR(128) NOT NULL,
    [VisStato] BIT NOT NULL
);

CREATE TABLE [dbo].[User_Profile] (
    [UserId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [UserTel] NVARCHAR(50) NULL
);
