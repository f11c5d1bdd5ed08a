/*
 * Opens the database from the IDataBaseEntities connection string and exposes family, person and
 * user sets.
 */
namespace AndroidWebServices.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class IDataBaseEntities : DbContext
    {
        public IDataBaseEntities()
            : base("name=IDataBaseEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing stops Entity Framework from building the model from classes, so the mapping
            // must come from the connection string's metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<FindFamily> FindFamilies { get; set; }
        public virtual DbSet<FindPerson> FindPersons { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }
}
