/*
 * Contract for a keyed data area that batches dirty objects and exports to Dbase.
 */
namespace Common
{
    public interface IDataDomain
    {
        string DomainKey { get; set; }
        void AddDirtyObject(IDirtyObject ob);
        void FlushDirtyObject();
        Dbase ExportToDbase();
    }
}
