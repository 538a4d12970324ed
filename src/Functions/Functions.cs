using System;
using System.Diagnostics;

namespace Reconstruction.Functions
{
    public static class Functions
    {
        public static void WelcomePrint()
        {
            if (DateTime.Now.Hour > 4 && DateTime.Now.Hour < 12)
            {
                Console.WriteLine("Good Morning");
            }
            else if (DateTime.Now.Hour >= 12 && DateTime.Now.Hour < 17)
            {
                Console.WriteLine("Good afternoon");
            }
            else if (DateTime.Now.Hour >= 17 && DateTime.Now.Hour > 0)
            {
                Console.WriteLine("Good evening");
            }
            else
            {
                Console.WriteLine("Good night");
            }     
        }
        public static int Choose()
        {
            int number;

            while (true)
            {
                number = 0;

                Console.Write("Enter a value: ");

                try
                {
                    number = int.Parse(Console.ReadLine());
                    if (number == 0) Process.GetCurrentProcess().Kill();
                    else break;
                    
                }
                catch
                {
                    Console.WriteLine("You entered a wrong value");
                }
            }

            return number;
        }
    }
}
