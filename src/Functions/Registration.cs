/*
 * Collects a new user's names, a login not already in Users, a password and an optional phone
 * number. It then saves the user and adds it to Service.UserCollection, but does not log the user
 * in.
 */
using System;

namespace Reconstruction.Functions
{
    public static class Registration
    {        
        public static void Register()
        {
            Console.Clear();

            string login;

            User usertmp = new User();           

            Console.Write("Enter your first name: ");
            usertmp.Firstname = Console.ReadLine();

            Console.Write("\nEnter your last name: ");
            usertmp.Lastname = Console.ReadLine();

            Console.Write("\nEnter your middle names if you have this: ");
            usertmp.Middlename = Console.ReadLine();

            Console.Write("\nEnter your login: ");
            login = Console.ReadLine();
            // Repeats the prompt until the entered login matches no existing user row.
            while (Service.db.Users.Any(u => u.Login == login))
            {
                Console.Write("\nThis login is already taken, enter another: ");
                login = Console.ReadLine();
            }
            usertmp.Login = login;

            Console.Write("\nEnter your password: ");
            // Only the salted hash from HashPassword is stored, never the typed text.
            usertmp.Password = Functions.HashPassword(Console.ReadLine());

            Console.Write("\nEnter your phone number if you wish: ");
            usertmp.Phone = Console.ReadLine();


            Service.db.Users.Add(usertmp);
            Service.db.SaveChanges();
            // The user is added to the in-memory list as well, because ShowUserList reads that
            // list rather than the database.
            Service.UserCollection.Add(usertmp);
            Console.Clear();
        }

    }
}
