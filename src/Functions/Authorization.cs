/*
 * Prompts for a login name and password. On a match it stores the user in Service.LoggedUser and
 * sets Service.IsLoggedIn, which Program checks to leave its first menu.
 */
using System;
using System.Linq;


namespace Reconstruction.Functions
{
    public static class Authorization
    {
        private static string? Login;
        private static string? Password;
        public static void LogIn()
        {
            Console.Clear();
            Console.Write("Enter your login name: ");
            Login = Console.ReadLine();
            Console.Write("Enter your password: ");
            Password = Console.ReadLine();

            // The login filter runs in the database, then AsEnumerable moves the password check
            // into memory, because CheckPassword cannot be translated to SQL.
            Service.LoggedUser= Service.db.Users.Where(u => u.Login == Login).AsEnumerable().FirstOrDefault(u => Functions.CheckPassword(Password, u.Password));
            if(Service.LoggedUser!=null)
            {
                Service.IsLoggedIn= true;
            }
            else
            {
                Console.Write("A wrong login or password was entered or error happened... ");
                Console.ReadKey();
            }
            Console.Clear();
        }
    }
}
