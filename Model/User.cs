/*
 * Plain record of four public string fields for one user.
 */
namespace Model
{
    public class User
    {
        public string name;
        public string bank;
        public string bankNo;
        public string no;
    }
}
