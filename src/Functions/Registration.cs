using System;

namespace Reconstruction.Functions
{
    public static class Registration
    {        
        public static void Register()
        {
            Console.Clear();

            string firstname, lastname, middlename, login, password, phone;

            User usertmp = new User();           

            Console.Write("Enter your first name: ");
            firstname = Convert.ToString(Console.ReadLine());
            usertmp.Firstname = firstname;

            Console.Write("\nEnter your last name: ");
            lastname = Convert.ToString(Console.ReadLine());
            usertmp.Lastname = lastname;

            Console.Write("\nEnter your middle names if you have this: ");
            middlename = Convert.ToString(Console.ReadLine());
            usertmp.Middlename = middlename;

            Console.Write("\nEnter your login: ");
            login = Convert.ToString(Console.ReadLine());
            while (Service.db.Users.Any(u => u.Login == login))
            {
                Console.Write("\nThis login is already taken, enter another: ");
                login = Convert.ToString(Console.ReadLine());
            }
            usertmp.Login = login;

            Console.Write("\nEnter your password: ");
            password = Convert.ToString(Console.ReadLine());
            usertmp.Password = Functions.HashPassword(password);

            Console.Write("\nEnter your phone number if you wish: ");
            phone = Convert.ToString(Console.ReadLine());
            usertmp.Phone = phone;


            Service.db.Users.Add(usertmp);
            Service.db.SaveChanges();
            Service.UserCollection.Add(usertmp);
            Console.Clear();
        }

    }
}
