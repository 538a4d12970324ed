/*
 * Drives the program's jobs by feeding them scripted console input through Run and checking what
 * they print, then reads the database through a new ReconstructionContext to see what was stored.
 * SignInAndLogIn registers a user and logs in, which leaves Service.LoggedUser set for the display
 * jobs that follow. AddTask writes through Service.db, the program's own context, and Stored reads
 * back through a separate one. Because the database is cleared only once per run, each test uses
 * its own login so that rows left by earlier tests do not clash. One test instead starts the built
 * program as a separate process in an empty folder.
 */
using System.Diagnostics;
using Xunit;
using Reconstruction.Functions;

namespace Reconstruction.Tests;

// The program's jobs, driven through its console. Console.SetIn and Console.SetOut are process-wide,
// so these tests stay in one class, which xunit runs one test after another.
public class JobsTests
{
    /// <summary>
    /// The trailing * also matches the -journal, -wal or -shm files that SQLite can keep beside the
    /// database.
    /// </summary>
    static JobsTests()
    {
        // A fresh database for the run, before Service opens its context over it.
        foreach (var file in Directory.GetFiles(".", "Reconstruction1.db*"))
            File.Delete(file);
    }

    // Runs a job on the given input and returns what it printed. Each Display job ends in Console.ReadKey,
    // which throws when standard input is not a terminal; the job's work is done before that pause.
    private static string Run(string input, Action job)
    {
        var output = new StringWriter();
        // Each input line answers one Console.ReadLine of the job, and once the reader is used up,
        // ReadLine returns null.
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        try
        {
            // Any InvalidOperationException is swallowed, not only the one from ReadKey, so a job
            // stopped that way still returns the output it printed so far.
            job();
        }
        catch (InvalidOperationException)
        {
        }
        return output.ToString();
    }

    private static User SignInAndLogIn(string login)
    {
        // The six lines answer Register's prompts in this order: first name, surname, middle name,
        // login, password and phone, as the SignIn test's assertions confirm.
        Run("First\nLast\nMiddle\n" + login + "\npw\n555\n", Registration.Register);
        Run(login + "\npw\n", Authorization.LogIn);
        return Service.LoggedUser;
    }

    // Tasks are put in by another program: here through Service.db.
    private static Task AddTask(string title, int creatorUserId, int statusId, int? accUserId)
    {
        // In the jobs' output, StatusId 2 prints as in progress and 3 as completed, and a null
        // AccUserId means no user has taken the task.
        var task = new Task { Title = title, CreatorUserId = creatorUserId, StatusId = statusId, AccUserId = accUserId };
        Service.db.Tasks.Add(task);
        // Saving gives the task its Id, which the tests then type in as input.
        Service.db.SaveChanges();
        return task;
    }

    private static Task Stored(Task task)
    {
        // A separate context loads the row from the database instead of returning the entity that
        // Service.db already tracks, so the check sees what was actually saved.
        using var db = new ReconstructionContext();
        return db.Tasks.Single(t => t.Id == task.Id);
    }

    [Fact]
    public void Start_GreetsShowsFirstMenu_AndZeroEnds()
    {
        // A fresh temp folder as the working directory gives the child process its own database
        // file, apart from the one this run uses.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Reconstruction.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = Directory.CreateTempSubdirectory().FullName,
        };
        using var program = Process.Start(start)!;
        // 0 picks Exit on the first menu, so the program ends and ReadToEnd can return.
        program.StandardInput.WriteLine("0");
        var output = program.StandardOutput.ReadToEnd();

        Assert.True(program.WaitForExit(30000));
        Assert.StartsWith("Good ", output);
        Assert.Contains("1 - Log in\n2 - Sing in\n0 - Exit\nEnter a value: ", output);
    }

    [Fact]
    public void SignIn_StoresUserInTableUser_WithHashedPassword()
    {
        Run("Ann\nLee\nMae\nann\nsecret\n555\n", Registration.Register);

        using var db = new ReconstructionContext();
        var user = db.Users.Single(u => u.Login == "ann");
        Assert.Equal(("Ann", "Lee", "Mae", "555"), (user.Firstname, user.Lastname, user.Middlename, user.Phone));
        // This only checks that the plain password is not stored as it was typed.
        Assert.DoesNotContain("secret", user.Password);
    }

    [Fact]
    public void LogIn_OpensWithStoredPassword_NotWithWrongOne()
    {
        Run("First\nLast\nMiddle\nlogin\npw\n555\n", Registration.Register);
        // Reset so that a logged-in state left by an earlier step cannot hide a failed login.
        Service.IsLoggedIn = false;

        Run("login\nwrong\n", Authorization.LogIn);
        Assert.False(Service.IsLoggedIn);

        Run("login\npw\n", Authorization.LogIn);
        Assert.True(Service.IsLoggedIn);
        Assert.Equal("login", Service.LoggedUser.Login);
    }

    [Fact]
    public void Profile_ShowsUserAndTitlesOfTasksHeld()
    {
        var user = SignInAndLogIn("profile");
        AddTask("Held", user.Id, 2, user.Id);
        AddTask("Free", user.Id, 2, null);

        // With no input, the profile is printed before the closing pause, which then throws and is
        // caught in Run.
        var output = Run("", Display.ShowProfileData);

        Assert.Contains("User Name: profile\nFirst name: First\nSurname: Last\nPatronimic: Middle\nPhone: 555\nTasks: \nHeld ", output);
        Assert.DoesNotContain("Free", output);
    }

    [Fact]
    public void UserList_ShowsUserJustRegistered()
    {
        Run("First\nLast\nMiddle\nlisted\npw\n555\n", Registration.Register);

        Assert.Contains("listed Last First Middle", Run("", Display.ShowUserList));
    }

    [Fact]
    public void AvailableTasks_OffersTasksWithNoTakerNotCompleted_AndTakesEnteredOne()
    {
        var user = SignInAndLogIn("taker");
        var closed = AddTask("Closed", user.Id, 3, null);
        AddTask("Taken", user.Id, 2, user.Id);
        var open = AddTask("Open", user.Id, 1, null);

        // Entering the completed task's id must leave it untaken, because only offered tasks can
        // be taken.
        var output = Run(closed.Id + "\n", Display.ShowAvailableTask);
        Assert.Contains("Title: Open\nDescription: \nCreated by taker\nEnter " + open.Id + " to take this task", output);
        Assert.DoesNotContain("Closed", output);
        Assert.DoesNotContain("Taken", output);
        Assert.Null(Stored(closed).AccUserId);

        Run(open.Id + "\n", Display.ShowAvailableTask);
        Assert.Equal(user.Id, Stored(open).AccUserId);
    }

    [Fact]
    public void CompletedTasks_ListsLoggedUsersTasksWithStatus3()
    {
        var user = SignInAndLogIn("finisher");
        AddTask("Done", user.Id, 3, user.Id);
        AddTask("Doing", user.Id, 2, user.Id);

        var output = Run("", Display.ShowCompletedTask);

        Assert.Contains("Tasks completed by finisher\nTitle: Done\nDescription: \nCreated by finisher\nStatus: completed", output);
        Assert.DoesNotContain("Doing", output);
    }

    [Fact]
    public void TasksInProgress_SetsEnteredStatus_AndZeroOrNegativeAbolishes()
    {
        var user = SignInAndLogIn("worker");
        Assert.Contains("User tasks are empty", Run("", Display.ShowUsersTasks));
        var task = AddTask("Mine", user.Id, 2, user.Id);

        // The task id picks the task, then 0 as the new status abolishes the change, and the
        // status stays 2.
        var output = Run(task.Id + "\n0\n", Display.ShowUsersTasks);
        Assert.Contains("Status: in progress\nEnter " + task.Id + " to change its status", output);
        Assert.Contains("Operation abolished", output);
        Assert.Equal(2, Stored(task).StatusId);
        Assert.Contains("Operation abolished", Run(task.Id + "\n-1\n", Display.ShowUsersTasks));

        // Entering 3 marks the task completed.
        Assert.Contains("Operation performed successfully", Run(task.Id + "\n3\n", Display.ShowUsersTasks));
        Assert.Equal(3, Stored(task).StatusId);
    }

    [Fact]
    public void Choose_AsksAgainOnValueThatIsNotANumber()
    {
        var number = 0;

        // Choose keeps reading until a line parses as a number: abc brings the error message, then
        // 4 is returned.
        var output = Run("abc\n4\n", () => number = Functions.Functions.Choose());

        Assert.Equal(4, number);
        Assert.Contains("You entered a wrong value", output);
    }
}
