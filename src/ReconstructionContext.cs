/*
 * Entity Framework Core context for the Status, Task and User tables. It maps column names and
 * lengths, sets up the task relationships, and seeds the three status rows that the console
 * screens refer to by id.
 */
using Microsoft.EntityFrameworkCore;

namespace Reconstruction;

public class ReconstructionContext : DbContext
{
    public ReconstructionContext()
    {
        // Both constructors call EnsureCreated, which creates the database and schema, with the
        // seeded rows, if they do not exist yet; it does not apply changes to an existing
        // database.
        Database.EnsureCreated();
    }

    public ReconstructionContext(DbContextOptions<ReconstructionContext> options)
        : base(options)
    {
        Database.EnsureCreated();
    }

    public virtual DbSet<Status> Statuses { get; set; } = null!;
    public virtual DbSet<Task> Tasks { get; set; } = null!;
    public virtual DbSet<User> Users { get; set; } = null!;

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // The LocalDB connection is used only when no options were supplied, for example through
        // the parameterless constructor.
        if (!optionsBuilder.IsConfigured)
        {
            optionsBuilder.UseSqlServer("Data Source=(localdb)\\MSSQLLocalDB;Initial Catalog=Reconstruction1;Integrated Security=True;");
        }
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Status>(entity =>
        {
            entity.ToTable("Status");

            entity.Property(e => e.Title).HasMaxLength(50);

            // Ids 1 to 3 are fixed because Display compares StatusId with 3 and writes user
            // choices 1 to 3 straight into StatusId.
            entity.HasData(
                new Status { Id = 1, Title = "incompleted" },
                new Status { Id = 2, Title = "in progress" },
                new Status { Id = 3, Title = "completed" });
        });

        modelBuilder.Entity<Task>(entity =>
        {
            entity.ToTable("Task");

            entity.HasIndex(e => e.AccUserId, "IX_Task_AccUserID");

            entity.HasIndex(e => e.CreatorUserId, "IX_Task_CreatorUserID");

            entity.HasIndex(e => e.StatusId, "IX_Task_StatusID");

            entity.Property(e => e.AccUserId).HasColumnName("AccUserID");

            entity.Property(e => e.CreatorUserId).HasColumnName("CreatorUserID");

            entity.Property(e => e.Description).HasMaxLength(255);

            entity.Property(e => e.StatusId).HasColumnName("StatusID");

            entity.Property(e => e.Title).HasMaxLength(50);

            // The assignee link is optional, matching the nullable AccUserId that marks an
            // unassigned task.
            entity.HasOne(d => d.AccUser)
                .WithMany(p => p.TaskAccUsers)
                .HasForeignKey(d => d.AccUserId)
                .HasConstraintName("FK_Task_User1");

            // ClientSetNull means the database does not cascade deletes from users or statuses to
            // their tasks.
            entity.HasOne(d => d.CreatorUser)
                .WithMany(p => p.TaskCreatorUsers)
                .HasForeignKey(d => d.CreatorUserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Task_User");

            entity.HasOne(d => d.Status)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.StatusId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Task_Status");
        });

        modelBuilder.Entity<User>(entity =>
        {
            entity.ToTable("User");

            entity.Property(e => e.Firstname).HasMaxLength(50);

            entity.Property(e => e.Lastname).HasMaxLength(50);

            entity.Property(e => e.Login)
                .HasMaxLength(50)
                .IsUnicode(false);

            entity.Property(e => e.Middlename).HasMaxLength(50);

            // Password holds the Base64 text from HashPassword, 44 ASCII characters, which fits
            // within the 50-character non-Unicode column.
            entity.Property(e => e.Password)
                .HasMaxLength(50)
                .IsUnicode(false);

            entity.Property(e => e.Phone)
                .HasMaxLength(50)
                .IsUnicode(false);
        });
    }
}
