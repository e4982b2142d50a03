/*
 * Picks an IDb implementation from appSettings. The databaseName value, lowercased, selects
 * AccessProvider for "access" and SqlServerProvider for anything else, and the connStr value then
 * becomes the provider's connection string.
 */
using System;
using System.Configuration;

namespace Logic
{
    public class DbFactory
    {
        public IDb DriverDb()
        {
            IDb db;
            // A missing databaseName key yields null here, and ToLower then throws.
            switch (System.Configuration.ConfigurationManager.AppSettings["databaseName"].ToLower())
            {
                case "sqlserver":
                    db = new SqlServerProvider();
                    break;
                case "access":
                    db = new AccessProvider();
                    break;
                default:
                    db = new SqlServerProvider();
                    break;
            }
            db.ConnStr = System.Configuration.ConfigurationManager.AppSettings["connStr"];
            return db;
        }
        public IDb DriverDb(string name)
        {
            IDb db;
            // The named overload reads keys with the name in square brackets; for example, name X
            // reads databaseName[X] and connStr[X].
            switch (System.Configuration.ConfigurationManager.AppSettings["databaseName["+name+"]"].ToLower())
            {
                case "sqlserver":
                    db = new SqlServerProvider();
                    break;
                case "access":
                    db = new AccessProvider();
                    break;
                default:
                    db = new SqlServerProvider();
                    break;
            }
            db.ConnStr = System.Configuration.ConfigurationManager.AppSettings["connStr[" + name + "]"];
            return db;
        }
    }
}
