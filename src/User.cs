/*
 * User entity with a hashed password. TaskAccUsers holds tasks assigned to the user and
 * TaskCreatorUsers holds tasks the user created; both start as empty sets.
 */
namespace Reconstruction;

public class User
{
    public User()
    {
        TaskAccUsers = new HashSet<Task>();
        TaskCreatorUsers = new HashSet<Task>();
    }

    public int Id { get; set; }
    public string? Lastname { get; set; }
    public string Firstname { get; set; } = null!;
    public string? Middlename { get; set; }
    public string Login { get; set; } = null!;
    public string Password { get; set; } = null!;
    public string? Phone { get; set; }

    public virtual ICollection<Task> TaskAccUsers { get; set; }
    public virtual ICollection<Task> TaskCreatorUsers { get; set; }
}
