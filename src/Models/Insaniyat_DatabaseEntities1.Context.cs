/*
 * Entity Framework context giving access to three tables (families, persons, users), with its
 * connection taken from a named configuration entry instead of a model built from code
 * conventions.
 */
namespace AndroidWebServices.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class Insaniyat_DatabaseEntities1 : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework read the connection string from configuration
        /// under that key.
        /// </summary>
        public Insaniyat_DatabaseEntities1()
            : base("name=Insaniyat_DatabaseEntities1")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops convention-based model building, so the model must come from the
            // metadata the connection string names.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<FindFamily> FindFamilies { get; set; }
        public virtual DbSet<FindPerson> FindPersons { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }
}
