// Prints each user that Get_User returns as one tab-separated line.
foreach (Model.User user in new BLL.Userlogic().Get_User(""))
{
    System.Console.WriteLine(string.Join("\t", user.name, user.bank, user.bankNo, user.no));
}
