/*
 * Entry point. A login or registration menu repeats until a login succeeds, then a main menu sends
 * each choice to a Display screen while Service.IsLoggedIn stays set.
 */
using Reconstruction;
using Reconstruction.Functions;
class Program
{
    static void Main(string[] args)
    {
        Functions.WelcomePrint();

        while (true)
        {
            Console.WriteLine("Please, log in or sign in !\n" +
                                 "1 - Log in\n" + "2 - Sing in\n" + "0 - Exit");

            // Entering 0 ends the process inside Choose, and numbers other than 1 and 2 just
            // redraw the menu.
            switch (Functions.Choose())
            {
                case 1: Authorization.LogIn(); break;

                // Registering does not set IsLoggedIn, so the loop returns and the new user must
                // then log in.
                case 2: Registration.Register(); break;
            }

            if (Service.IsLoggedIn)
                break;
            Console.Clear();
        }


        while (Service.IsLoggedIn)
        {
            Console.WriteLine("Choose: !\n" + "1 - Profile\n" + "2 - Userlist\n" + "3 - Available tasks\n" + "4 - Completed tasks history\n" + "5 - Tasks in progress\n" + "0 - Exit");

            switch (Functions.Choose())
            {
                case 1: Display.ShowProfileData(); break;

                case 2: Display.ShowUserList(); break;

                case 3: Display.ShowAvailableTask(); break;

                case 4: Display.ShowCompletedTask(); break;

                case 5: Display.ShowUsersTasks(); break;
            }

            Console.Clear();
        }

        Console.ReadKey();
    }
}
