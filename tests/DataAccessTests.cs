/*
 * Runs xUnit tests of the data-access classes against the MobileTravelGuide catalog. xUnit makes a
 * new instance for each test, and the constructor drops all ten tables and reruns the shipped
 * script. Each test therefore starts on empty tables whose identity keys begin again at 1, and the
 * ids the tests assert (1, 2, 3) depend on that. All tests share the one catalog, so the assembly
 * attribute turns off parallel runs. Rows are checked as text through Column or as whole
 * ItemArrays.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Travel_Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests
{
    /// <summary>
    /// Each test starts on a fresh MobileTravelGuide catalog made from the shipped script.
    /// </summary>
    public class DataAccessTests
    {
        /// <summary>
        /// This is the same string the example program uses, so a test run empties the tables the
        /// program filled.
        /// </summary>
        const string Connection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        /// <summary>
        /// These are the five tables PlaceSql works on by name; two tests walk them in this order.
        /// </summary>
        static readonly string[] PlaceTables = { "Hospitals", "Restaurants", "Hotels", "Landscapes", "Transportations" };
        /// <summary>
        /// Travel.xls must sit beside the test binaries, and the import tests assert the rows it
        /// holds.
        /// </summary>
        static readonly string Workbook = Path.Combine(AppContext.BaseDirectory, "Travel.xls");
        /// <summary>
        /// The constructor connects and opens this instance. Tests use it for raw SQL the typed
        /// classes don't offer, such as setting Rank.
        /// </summary>
        readonly DBAccess objDA = new DBAccess();

        public DataAccessTests()
        {
            objDA.Connect(Connection);
            Assert.True(objDA.Open());
            // Dropping the tables first means the script meets no tables or rows left by an
            // earlier test or program run, and every identity key restarts at 1.
            foreach (string table in new[] { "Categories", "Conversations", "Countries", "Languages", "Provinces" }.Concat(PlaceTables))
                objDA.Execute("DROP TABLE IF EXISTS " + table);
            objDA.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MobileTravelGuide.sql")));
            // exp carries the error text, which becomes the assert message if the script fails.
            Assert.True(objDA.isSuccess, objDA.exp);
        }

        static string[] Column(DataTable table, string column)
        {
            // Convert.ToString makes every value text, so ids compare as "1" whatever integer type
            // the column returns, and a DBNull becomes "".
            return table.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[column])).ToArray();
        }

        [Fact]
        public void Categories_AddListSelectRenameDelete()
        {
            ConversationCategorySql sql = new ConversationCategorySql();
            Assert.True(sql.insert(new ConversationCategory { conversationCategoryName = "Greetings" }));
            Assert.True(sql.insert(new ConversationCategory { conversationCategoryName = "Dining" }));
            // select(0) lists every category, and a nonzero argument picks one by id, as select(2)
            // shows.
            Assert.Equal(new[] { "1", "2" }, Column(sql.select(0), "CategoryId"));
            Assert.Equal(new[] { "Dining" }, Column(sql.select(2), "CategoryName"));
            Assert.True(sql.update(new ConversationCategory { conversationCateogyId = 2, conversationCategoryName = "Food" }));
            Assert.True(sql.delete(new ConversationCategory { conversationCateogyId = 1 }));
            Assert.Equal(new[] { "Food" }, Column(sql.select(0), "CategoryName"));
        }

        [Fact]
        public void Phrases_BatchIsOnePhraseInSeveralLanguages()
        {
            ConversationSql sql = new ConversationSql();
            // Rows 1 and 2 share batch 7, and row 3 is batch 3.
            Assert.True(sql.insert(new Conversation { LanguageId = 2, CategoryId = 1, Content = "Xin chào", BatchId = 7 }));
            Assert.True(sql.insert(new Conversation { LanguageId = 1, CategoryId = 1, Content = "Hello", BatchId = 7 }));
            Assert.True(sql.insert(new Conversation { LanguageId = 1, CategoryId = 1, Content = "Thanks", BatchId = 3 }));
            // select(7) filters by batch, not by id. Hello (language 1) is expected before Xin
            // chào (language 2, inserted first), so rows in a batch are expected in language
            // order.
            Assert.Equal(new[] { "Hello", "Xin chào" }, Column(sql.select(7), "Content"));
            // BatchId is left at 0 here, yet the next line still expects 7, so update must leave
            // the batch unchanged.
            Assert.True(sql.update(new Conversation { ConversationId = 2, LanguageId = 1, CategoryId = 2, Content = "Hi" }));
            // Integer columns come back as long, hence 2L. The order is id, language, category,
            // content, batch.
            Assert.Equal(new object[] { 2L, 1L, 2L, "Hi", 7L }, sql.select(7).Rows[0].ItemArray);
            Assert.True(sql.delete(new Conversation { ConversationId = 1 }));
            Assert.Equal(new[] { "Hi" }, Column(sql.select(7), "Content"));
            // Thanks (id 3, batch 3) is expected before Hi (id 2, batch 7), so the full list
            // follows batch, not id.
            Assert.Equal(new[] { "Thanks", "Hi" }, Column(sql.select(0), "Content"));
        }

        [Fact]
        public void Countries_AddListSelectUpdateDelete()
        {
            CountrySql sql = new CountrySql();
            Assert.True(sql.insert(new Country { CountryName = "Vietnam", Flag = "vn.png", Description = "Southeast Asia" }));
            Assert.True(sql.insert(new Country { CountryName = "Laos", Flag = "la.png", Description = "Mekong" }));
            Assert.Equal(new[] { "Vietnam", "Laos" }, Column(sql.select(0), "CountryName"));
            Assert.True(sql.update(new Country { CountryId = 2, CountryName = "Lao PDR", Flag = "lao.png", Description = "Landlocked" }));
            // select with a nonzero id returns that one country as id, name, flag, description.
            Assert.Equal(new object[] { 2L, "Lao PDR", "lao.png", "Landlocked" }, sql.select(2).Rows[0].ItemArray);
            Assert.True(sql.delete(new Country { CountryId = 1 }));
            Assert.Equal(new[] { "Lao PDR" }, Column(sql.select(0), "CountryName"));
        }

        [Fact]
        public void Languages_AddListSelectUpdateDelete()
        {
            LanguagesSql sql = new LanguagesSql();
            Assert.True(sql.insert(new Languages { LanguageName = "English", Flag = "en.png" }));
            Assert.True(sql.insert(new Languages { LanguageName = "Vietnamese", Flag = "vi.png" }));
            Assert.Equal(new[] { "English", "Vietnamese" }, Column(sql.select(0), "LanguageName"));
            // update finds the row by LanguageId and rewrites both name and flag.
            Assert.True(sql.update(new Languages { LanguageId = 1, LanguageName = "British English", Flag = "gb.png" }));
            Assert.Equal(new object[] { 1L, "British English", "gb.png" }, sql.select(1).Rows[0].ItemArray);
            Assert.True(sql.delete(new Languages { LanguageId = 2 }));
            Assert.Equal(new[] { "British English" }, Column(sql.select(0), "LanguageName"));
        }

        [Fact]
        public void Provinces_SelectListsOneCountrysProvinces()
        {
            ProvincesSql sql = new ProvincesSql();
            Assert.True(sql.insert(new Provinces { ProvinceName = "Hanoi", CountryId = 1, Description = "Capital" }));
            Assert.True(sql.insert(new Provinces { ProvinceName = "Vientiane", CountryId = 2, Description = "Capital" }));
            Assert.True(sql.insert(new Provinces { ProvinceName = "Hue", CountryId = 1, Description = "Old capital" }));
            // Here the argument is a country id: select(1) gives Hanoi and Hue, the provinces of
            // country 1. The select(0) at the end counts every province left.
            Assert.Equal(new[] { "Hanoi", "Hue" }, Column(sql.select(1), "ProvinceName"));
            Assert.True(sql.update(new Provinces { ProvinceId = 3, ProvinceName = "Thua Thien Hue", CountryId = 1, Description = "Central" }));
            Assert.True(sql.delete(new Provinces { ProvinceId = 1 }));
            Assert.Equal(new[] { "Thua Thien Hue" }, Column(sql.select(1), "ProvinceName"));
            Assert.Equal(2, sql.select(0).Rows.Count);
        }

        [Fact]
        public void Places_AddStartsAtRankZeroAndUpdateKeepsRank()
        {
            PlaceSql sql = new PlaceSql();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under vi-VN the decimal separator is a comma, so the asserts below check that X and
            // Y keep 105.85 and 21.03 while the current culture would write 105,85.
            CultureInfo.CurrentCulture = new CultureInfo("vi-VN");
            // Each place table is empty from the constructor, so every pass expects its row at id
            // 1.
            foreach (string table in PlaceTables)
            {
                Place place = new Place { Address = "15 Ngo Quyen", Name = "Metropole", Description = "Old", PhoneNumber = "1", Fax = "2", X = 105.85, Y = 21.03, ProvinceId = 1, Image1 = "a.jpg", Image2 = "b.jpg", Image3 = "c.jpg", Image4 = "d.jpg", View = 12 };
                Assert.True(sql.insert(place, table));
                // Rank sits fourth, after Name, and insert gives it 0 because Place has nothing to
                // supply.
                Assert.Equal(new object[] { 1L, "15 Ngo Quyen", "Metropole", 0L, "Old", "1", "2", 105.85, 21.03, 1L, "a.jpg", "b.jpg", "c.jpg", "d.jpg", 12L }, sql.select(1, table).Rows[0].ItemArray);
                // Place has no Rank, so raw SQL sets it to 4 to see whether update keeps it.
                objDA.Execute("UPDATE " + table + " SET Rank = 4");
                // update and delete find the row by Id, which insert left unset.
                place.Id = 1;
                place.Name = "Sofitel Metropole";
                place.View = 13;
                Assert.True(sql.update(place, table));
                DataRow row = sql.select(1, table).Rows[0];
                Assert.Equal(new object[] { "Sofitel Metropole", 4L, 13L }, new[] { row["Name"], row["Rank"], row["View"] });
                Assert.True(sql.delete(place, table));
                Assert.Empty(sql.select(0, table).Rows);
            }
            CultureInfo.CurrentCulture = culture;
            // A table that doesn't exist makes insert return false instead of throwing.
            Assert.False(sql.insert(new Place(), "Nowhere"));
        }

        [Fact]
        public void Import_CopiesEachSheetIntoItsTable()
        {
            ImportExcelSql import = new ImportExcelSql();
            Func<string, bool>[] imports = { import.importCategory, import.importLanguage, import.importConversation, import.importCountries, import.importProvinces, import.importHospitals, import.importRestaurants, import.importHotels, import.importLandscapes, import.importTransportation };
            // Every import must report true for the shipped workbook, in the same order as the
            // example program.
            Assert.All(imports, importSheet => Assert.True(importSheet(Workbook)));
            Assert.Equal(new[] { "Greetings", "Dining" }, Column(objDA.CreatTable("SELECT * FROM Categories"), "CategoryName"));
            Assert.Equal(new[] { "English", "Vietnamese" }, Column(objDA.CreatTable("SELECT * FROM Languages"), "LanguageName"));
            // ConversationSql.select takes a batch, so the workbook's batch 1 must hold Hello and
            // Xin chào.
            Assert.Equal(new[] { "Hello", "Xin chào" }, Column(new ConversationSql().select(1), "Content"));
            Assert.Equal(new object[] { 1L, "Vietnam", "vn.png", "Southeast Asia" }, new CountrySql().select(1).Rows[0].ItemArray);
            Assert.Equal(new[] { "Hanoi", "Da Nang" }, Column(new ProvincesSql().select(1), "ProvinceName"));
            // Import writes the sheet's Rank, here 4, where insert would start at 0, and the empty
            // image cells arrive as empty strings.
            Assert.Equal(new object[] { 1L, "15 Ngo Quyen", "Metropole", 4L, "Open daily", "024 3825 3531", "024 3825 3532", 105.85, 21.03, 1L, "a.jpg", "b.jpg", "", "", 12L }, new PlaceSql().select(1, "Hotels").Rows[0].ItemArray);
            // This takes the first Name of each place table, in PlaceTables order.
            Assert.Equal(new[] { "Viet Duc Hospital", "Cha Ca La Vong", "Metropole", "Hoan Kiem Lake", "Long Bien Station" }, PlaceTables.Select(t => Column(new PlaceSql().select(0, t), "Name")[0]));
        }

        [Fact]
        public void Import_RowWithAKeyAlreadyInTheTableFailsAndEarlierRowsStay()
        {
            LanguagesSql sql = new LanguagesSql();
            // French gets id 1 and German id 2, and deleting French frees only key 1.
            sql.insert(new Languages { LanguageName = "French" });
            sql.insert(new Languages { LanguageName = "German" });
            sql.delete(new Languages { LanguageId = 1 });
            // The expected result shows the sheet's own keys are written: English takes the free
            // key 1, then Vietnamese's key 2 meets German's. The import returns false, and English
            // stays because earlier rows are not undone.
            Assert.False(new ImportExcelSql().importLanguage(Workbook));
            Assert.Equal(new[] { "English", "German" }, Column(sql.select(0), "LanguageName"));
        }

        [Fact]
        public void DBAccess_ExecutesAndReadsDirectly()
        {
            // An INSERT with no column list leaves CountryId out, and the catalog numbers it 1.
            objDA.Execute("INSERT INTO Countries VALUES('Vietnam', 'vn.png', 'Southeast Asia')");
            Assert.True(objDA.isSuccess);
            objDA.Execute("INSERT INTO Countries VALUES(@CountryName, @Flag, @Description)", new SqlParameter("@CountryName", "Laos"), new SqlParameter("@Flag", "la.png"), new SqlParameter("@Description", "Mekong"));
            Assert.True(objDA.isSuccess);
            Assert.Equal(new[] { "Vietnam", "Laos" }, Column(objDA.CreatTable("SELECT * FROM Countries"), "CountryName"));
            // CreateDataset returns a DataSet whose rows sit in its first table.
            Assert.Equal(new[] { "Laos" }, Column(objDA.CreateDataset("SELECT * FROM Countries WHERE CountryId=2").Tables[0], "CountryName"));
            // Connect returns the connection it made. Calling Connect again closes that one, as
            // the state check shows, and Open then works on the new one.
            SqlConnection first = objDA.Connect(Connection);
            Assert.True(objDA.Open());
            objDA.Connect(Connection);
            Assert.Equal(ConnectionState.Closed, first.State);
            Assert.True(objDA.Open());
            Assert.True(objDA.Close());
        }

        [Fact]
        public void DBAccess_IsSuccessReportsOnlyTheLastCall()
        {
            // A failing statement sets isSuccess to false and puts the error message, naming the
            // table, in exp. The next good call sets it back to true, so read it right after each
            // call.
            objDA.Execute("INSERT INTO Nowhere VALUES(1)");
            Assert.False(objDA.isSuccess);
            Assert.Contains("Nowhere", objDA.exp);
            objDA.Execute("DELETE FROM Countries");
            Assert.True(objDA.isSuccess);
            // Close on a DBAccess that never connected returns false instead of throwing.
            Assert.False(new DBAccess().Close());
        }

        [Fact]
        public void NullTextFieldIsStoredAsEmpty()
        {
            CountrySql sql = new CountrySql();
            // Flag and Description are left null, and the row shows them stored as empty strings,
            // not DBNull.
            Assert.True(sql.insert(new Country { CountryName = "Vietnam" }));
            Assert.Equal(new object[] { 1L, "Vietnam", "", "" }, sql.select(1).Rows[0].ItemArray);
        }
    }
}
