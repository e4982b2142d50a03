-- SOLLAZO_Log: the site's operation log (018 N25_Basic_Log through DriverDb("SOLLAZO_Log")).

CREATE TABLE N25_Basic_Log (
  LogId int identity(1,1) primary key,
  LogUser nvarchar(200) NULL,
  LogRemark nvarchar(max) NULL,
  LogDate datetime NULL
);
