// Stand-in for the ORM's entity base: every table has an autoincrement id.
namespace Easy4net.Context
{
    public class base_model
    {
        public long id { get; set; }
    }
}
