/*
 * Process-wide state: the login flag, the current user, one shared database context and a user
 * list loaded once.
 */
using System.Collections.ObjectModel;

namespace Reconstruction
{
    public static class Service
    {
        public static bool IsLoggedIn = false;
        public static User LoggedUser;

        public static ReconstructionContext db = new ReconstructionContext();

        /// <summary>
        /// This is initialized after db, because static field initializers run in declaration
        /// order.
        /// </summary>
        public static ObservableCollection<User> UserCollection { get; set; } = new ObservableCollection<User>(db.Users.ToList());
    }
}
