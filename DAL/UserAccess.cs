/*
 * Reads every row of the [Sheet1$] table through SqlOpe and maps four named columns of each row
 * into a returned list of User objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Model;
using SQLHelper;
namespace DAL
{
    public  class  UserAccess
    {

        public List<User> Get_User(string sUserName)
        {
            using SqlOpe ope=new SqlOpe();
            // Stays null if RunSQL throws, because the catch below discards the exception; the
            // loop then never runs and an empty list is returned.
            OleDbDataReader dataReader=null;
            try
            {
                ope.RunSQL(string.Format("select * from [Sheet1$] "), out dataReader);
            }
            catch (Exception)
            {
            }
            List<User> list = new List<Model.User>();
            while (dataReader != null && dataReader.Read())
            {
                User user = new User();
                // A DBNull cell becomes an empty string through ToString.
                user.name = dataReader["姓名"].ToString();
                user.bank = dataReader["银行名称"].ToString();
                user.bankNo = dataReader["银行扣款账号"].ToString();
                user.no = dataReader["号码"].ToString();

                list.Add(user);
            }
            return list;
        }
    }
}
