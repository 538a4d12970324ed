/*
 * Task entity whose creator and status are required, while a null AccUserId marks a task nobody
 * has taken yet.
 */
namespace Reconstruction;

public class Task
{
    public int Id { get; set; }
    public string Title { get; set; } = null!;
    public string? Description { get; set; }
    public int CreatorUserId { get; set; }
    public int? AccUserId { get; set; }
    public int StatusId { get; set; }

    public virtual User? AccUser { get; set; }
    public virtual User CreatorUser { get; set; } = null!;
    public virtual Status Status { get; set; } = null!;
}
