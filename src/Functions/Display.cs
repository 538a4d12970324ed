/*
 * Console screens for the logged-in user, each reading tasks and users through the shared
 * Service.db context and Service.LoggedUser, so LogIn must succeed first. Status ids 1, 2 and 3
 * are the seeded incompleted, in progress and completed rows. ShowUsersTasks and ShowAvailableTask
 * also read a task id from input, query it again with the same filter as their listing, and save
 * the change. Each screen waits for a key before going back to the menu.
 */
using System.Collections.ObjectModel;

namespace Reconstruction.Functions;

public static class Display
{
    public static void ShowCompletedTask()
    {
        Console.WriteLine("Tasks completed by " + Service.LoggedUser.Login);
        // Only tasks assigned to the current user with status 3 (completed) are listed.
        var collection = new ObservableCollection<Task>(Service.db.Tasks.Where(x => x.AccUserId == Service.LoggedUser.Id && x.StatusId == 3).ToList());

        foreach (var item in collection)
        {
            // The creator and status names are looked up with one query each for every listed
            // task.
            var tuser = Service.db.Users.Where(u => u.Id == item.CreatorUserId).SingleOrDefault();
            var tstatus = Service.db.Statuses.Where(s => s.Id == item.StatusId).SingleOrDefault();
            Console.WriteLine("Title: " + item.Title + "\n" +
                "Description: " + item.Description + "\n" +
                "Created by " + tuser.Login + "\n" +
                "Status: " + tstatus.Title + "\n");
        }
        Console.ReadKey();
    }
    public static void ShowUsersTasks()
    {        
        var collection = new ObservableCollection<Task>(Service.db.Tasks.Where(x => x.AccUserId == Service.LoggedUser.Id).ToList());


        foreach (var item in collection)
        {
            var tuser = Service.db.Users.Where(u => u.Id == item.CreatorUserId).SingleOrDefault();
            var tstatus = Service.db.Statuses.Where(s => s.Id == item.StatusId).SingleOrDefault();
            Console.WriteLine("Title: " + item.Title + "\n" +
                "Description: " + item.Description + "\n" +
                "Created by " + tuser.Login + "\n" +
                "Status: " + tstatus.Title + "\n" +
                "Enter " + item.Id.ToString() + " to change its status\n");
        }

        int id=0;
        // The id prompt appears only when the user has at least one assigned task; otherwise a
        // notice is printed.
        if (collection.Count>0)
        {
            Task? taskToChange = null;
            while (true)
            {
                try
                {                   
                    // Only a parse failure, including null input, repeats the prompt. An id that
                    // is not among the user's tasks leaves taskToChange null, so the status step
                    // is skipped.
                    id = int.Parse(Console.ReadLine());
                    taskToChange = Service.db.Tasks.Where(x => x.Id == id && x.AccUserId == Service.LoggedUser.Id).SingleOrDefault();
                }
                catch
                {
                    Console.WriteLine("You entered a wrong value");

                    continue;
                }
                break;
            }

            if(taskToChange != null)
            {
                Console.WriteLine("Enter:\n" +
                    "1 - to set task 'incompleted'\n" +
                    "2 - to set task 'in progress'\n" +
                    "3 - to set task 'completed'\n" +
                    "0 - to abolish this operation\n");
                int s;
                while (true)
                {
                    try
                    {
                        s = int.Parse(Console.ReadLine());
                    }
                    catch
                    {
                        Console.WriteLine("You entered a wrong value");

                        continue;
                    }
                    break;
                }

                // Values 1 to 3 are written straight into StatusId as status ids; any other
                // number, such as 0 or 5, cancels without saving.
                if (s > 0 && s < 4)
                {
                    taskToChange.StatusId = s;
                    Service.db.Tasks.Update(taskToChange);
                    Service.db.SaveChanges();
                    Console.WriteLine("Operation performed successfully");
                }
                else
                {
                    Console.WriteLine("Operation abolished");
                }
            }
        }
        else
        {
            Console.WriteLine("User tasks are empty");
        }
        
        Console.ReadKey();
    }
    public static void ShowUserList()
    {
        Console.WriteLine("Login  |  Lastname  |  Firstname  |  Middlename ");
        // Lists the in-memory UserCollection, which is loaded at startup and extended by Register,
        // rather than running a fresh database query.
        foreach (var item in Service.UserCollection)
        {
            Console.WriteLine(item.Login + " " + item.Lastname + " " + item.Firstname + " " + item.Middlename);
        }
        Console.ReadKey();
    }
    public static void ShowProfileData()
    {
        Console.WriteLine("User Name: " + Service.LoggedUser.Login + "\n" +
            "First name: " + Service.LoggedUser.Firstname + "\n" +
            "Surname: " + Service.LoggedUser.Lastname + "\n" +
            "Patronimic: " + Service.LoggedUser.Middlename + "\n" +
            "Phone: " + Service.LoggedUser.Phone + "\n" +
            "Tasks: ");
        // The titles of all tasks assigned to the user are printed on one line, separated by
        // spaces.
        Service.db.Tasks.Where(t => t.AccUserId == Service.LoggedUser.Id).ToList().ForEach(t => Console.Write(t.Title + " "));
        Console.ReadKey();
    }

    public static void ShowAvailableTask()
    {
        var set = new ObservableCollection<Task>(Service.db.Tasks.ToList());
        bool anyAvailable = false;

        foreach (var item in set)
        {
            var tuser = Service.db.Users.Where(u => u.Id == item.CreatorUserId).SingleOrDefault();
            // A task is offered only when it is not completed and has no assignee; a null
            // AccUserId means unassigned.
            if (item.StatusId != 3 && !item.AccUserId.HasValue)
            {
                Console.WriteLine("Title: " + item.Title + "\n" +
                "Description: " + item.Description + "\n" +
                "Created by " + tuser.Login + "\n" +
                "Enter " + item.Id.ToString() + " to take this task\n");
                anyAvailable = true;
            }
        }
        int id=0;
        if (anyAvailable)
        {
            Task? taskToTake = null;
            while (true)
            {
                try
                {
                    id = int.Parse(Console.ReadLine());      
                    // The filter is repeated, so an id outside the offered set, or a task taken
                    // since the listing, gives null and nothing is changed.
                    taskToTake = Service.db.Tasks.Where(x => x.Id == id && x.StatusId != 3 && !x.AccUserId.HasValue).SingleOrDefault();
                    
                }
                catch
                {
                    Console.WriteLine("You entered a wrong value");

                    continue;
                }
                break;
            }
            if (taskToTake != null)
            {
                // Taking a task only sets the assignee, and its status stays as it was.
                taskToTake.AccUserId = Service.LoggedUser.Id;
                Service.db.Tasks.Update(taskToTake);
                Service.db.SaveChanges();
            }

        }


        
        Console.ReadKey();
    }
}
