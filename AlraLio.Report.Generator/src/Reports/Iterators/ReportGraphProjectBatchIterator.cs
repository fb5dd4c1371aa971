/*
 * Splits the requested scenario ids into batches of four, which the exporter requests one at a
 * time. Prepare must be called before iterating, and GetCollection exposes the batches to the
 * inherited iteration.
 */
using AlraLio.Abstractions;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Report.Generator.Reports.Iterators
{
    public class ReportGraphProjectBatchIterator : Iterator<IEnumerable<long>>, IReportGraphProjectBatchIterator
    {
        /// <summary>
        /// Batch size: ten ids give batches of 4, 4 and 2.
        /// </summary>
        public const int POLLING_RATE = 4;

        private IEnumerable<IEnumerable<long>> _graphProjectsIds;

        public ReportGraphProjectBatchIterator()
        {
            _graphProjectsIds = [];
        }

        public override IEnumerable<IEnumerable<long>> GetCollection()
        {
            return _graphProjectsIds;
        }

        public void Prepare(IEnumerable<long> graphProjectsIds)
        {
            if (graphProjectsIds.IsNullOrEmpty())
                throw new InvalidOperationException("Ids de projetos inválidos");

            _graphProjectsIds = graphProjectsIds.Chunk(size: POLLING_RATE);
        }
    }
}
