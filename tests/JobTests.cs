/*
 * Each test points the process working directory at a test-data folder under the build output,
 * then checks what Userlogic.Get_User and SqlOpe.RunSQL give for the workbook found there. The
 * current directory is shared process state, so every test sets it before reading.
 */
using System;
using System.Data.OleDb;
using System.IO;
using BLL;
using SQLHelper;
using Xunit;

public class JobTests
{
    static void UseWorkbook(string folder) => Directory.SetCurrentDirectory(Path.Combine(AppContext.BaseDirectory, folder));

    static OleDbDataReader Run(SqlOpe ope, string sheet = "Sheet1")
    {
        ope.RunSQL($"select * from [{sheet}$]", out OleDbDataReader reader);
        return reader;
    }

    [Fact]
    public void GetUserGivesOneUserARowByHeader()
    {
        UseWorkbook("users");
        var users = new Userlogic().Get_User("");
        // The users workbook holds two data rows below its header row.
        Assert.Equal(2, users.Count);
        Assert.Equal(new[] { "钱七", "交通银行", "6217000033334444", "1002" },
            new[] { users[1].name, users[1].bank, users[1].bankNo, users[1].no });
    }

    [Fact]
    public void RunSqlReadsSheetAndGivesNullForMissingSheet()
    {
        UseWorkbook("users");
        var reader = Run(new SqlOpe());
        Assert.True(reader.Read());
        Assert.Equal("赵六", reader["姓名"]);
        // A sheet the workbook lacks gives a null reader, not an exception.
        Assert.Null(Run(new SqlOpe(), "Sheet2"));
    }

    [Fact]
    public void RunSqlReadsAgainAfterCloseAndDispose()
    {
        UseWorkbook("users");
        var ope = new SqlOpe();
        Assert.True(Run(ope).Read());
        ope.Close();
        Assert.True(Run(ope).Read());
        ope.Dispose();
        Assert.True(Run(ope).Read());
    }

    [Fact]
    public void GetUserIsEmptyWithoutWorkbookAndThrowsWithoutHeader()
    {
        // An empty folder name leaves the build output folder current, where no workbook is
        // present, so Get_User yields an empty list.
        UseWorkbook("");
        Assert.Empty(new Userlogic().Get_User(""));
        UseWorkbook("nonumber");
        Assert.Throws<IndexOutOfRangeException>(() => new Userlogic().Get_User(""));
    }
}
