namespace dbscriptlib.DataDiagram
{
    /// <summary>
    /// A link from the table Objid to the table it refers to, Referencedid.
    /// </summary>
    public class Relation
    {
        public string Objid;
        public string Referencedid;

        public Relation(string objid, string referencedid)
        {
            Objid = objid;
            Referencedid = referencedid;
        }
    }
}
