/*
 * Task status lookup entity, whose Tasks collection holds the tasks that reference the status.
 */
namespace Reconstruction;

public class Status
{
    public Status()
    {
        Tasks = new HashSet<Task>();
    }

    public int Id { get; set; }
    public string Title { get; set; } = null!;

    public virtual ICollection<Task> Tasks { get; set; }
}
