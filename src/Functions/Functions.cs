/*
 * Shared console helpers: a greeting chosen by time of day, a menu number reader that ends the
 * process on 0, and PBKDF2 hashing and checking of passwords for Registration and Authorization.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;

namespace Reconstruction.Functions
{
    public static class Functions
    {
        public static void WelcomePrint()
        {
            // The greeting follows the local hour; for example, 9 gives morning and 14 gives
            // afternoon.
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
                    // Non-numeric or null input throws and is caught, which repeats the prompt.
                    // Entering 0 kills the current process, so 0 works as Exit in both menus.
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
        // A password is kept as a random salt followed by its PBKDF2 hash, in Base64 (44 characters).
        public static string HashPassword(string password)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            return Convert.ToBase64String(salt.Concat(Rfc2898DeriveBytes.Pbkdf2(password, salt, 600000, HashAlgorithmName.SHA256, 16)).ToArray());
        }
        public static bool CheckPassword(string password, string hash)
        {
            byte[] stored = Convert.FromBase64String(hash);
            // The first 16 decoded bytes are the salt and the rest are the hash. The input is
            // hashed again with that salt and the same settings, then compared in time that does
            // not depend on where the bytes differ.
            return CryptographicOperations.FixedTimeEquals(stored[16..], Rfc2898DeriveBytes.Pbkdf2(password, stored[..16], 600000, HashAlgorithmName.SHA256, 16));
        }
    }
}
