/*
 * Builds the MobileTravelGuide tables from the SQL script beside the executable, then imports the
 * .xls workbook named by the first argument, adds one country and prints the Countries and Hotels
 * tables. The script runs on its own DBAccess connection, which is closed before the imports
 * start. The importers, CountrySql and PlaceSql are each created with no connection passed in.
 */
using System;
using System.Data;
using System.IO;
using DataAccess;

namespace Example
{
    /// <summary>
    /// Creates the MobileTravelGuide tables, imports the .xls workbook named on the command line, adds
    /// one country and prints the Countries and Hotels tables.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            DBAccess objDA = new DBAccess();
            objDA.Connect("Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True");
            objDA.Open();
            // The script path is taken from the program's folder, not from the working directory.
            objDA.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MobileTravelGuide.sql")));
            Console.WriteLine("Tables created: " + objDA.isSuccess);
            objDA.Close();

            ImportExcelSql objImport = new ImportExcelSql();
            // args[0] must hold the workbook path; with no argument it throws
            // IndexOutOfRangeException. Each line prints the result its import returns.
            Console.WriteLine("Categories: " + objImport.importCategory(args[0]));
            Console.WriteLine("Languages: " + objImport.importLanguage(args[0]));
            Console.WriteLine("Conversations: " + objImport.importConversation(args[0]));
            Console.WriteLine("Countries: " + objImport.importCountries(args[0]));
            Console.WriteLine("Provinces: " + objImport.importProvinces(args[0]));
            Console.WriteLine("Hospitals: " + objImport.importHospitals(args[0]));
            Console.WriteLine("Restaurants: " + objImport.importRestaurants(args[0]));
            Console.WriteLine("Hotels: " + objImport.importHotels(args[0]));
            Console.WriteLine("Landscapes: " + objImport.importLandscapes(args[0]));
            Console.WriteLine("Transportations: " + objImport.importTransportation(args[0]));

            CountrySql objCountry = new CountrySql();
            // CountryId is left unset because the catalog numbers the new row.
            Console.WriteLine("Country added: " + objCountry.insert(new Travel_Object.Country { CountryName = "Laos", Flag = "la.png", Description = "Mekong" }));
            Print("Countries", objCountry.select(0));
            Print("Hotels", new PlaceSql().select(0, "Hotels"));
        }

        static void Print(string title, DataTable table)
        {
            Console.WriteLine(title + ":");
            foreach (DataRow row in table.Rows)
            {
                // ItemArray gives the columns in table order, and a DBNull prints as empty text.
                Console.WriteLine("    " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
