/*
 * Enumerator over batches of graph project ids, whose full id list is supplied through Prepare.
 */
namespace AlraLio.Report.Generator.Reports.Iterators
{
    public interface IReportGraphProjectBatchIterator : IEnumerator<IEnumerable<long>>
    {
        void Prepare(IEnumerable<long> graphProjectsIds);
    }
}
