/*
 * Compares two files or folders as a test step. Both paths get the product version substituted.
 * The file comparer engine then compares them using the DTO's ComparerType and folder search
 * pattern. True maps to Success, and false maps to Failed naming the differing file reported
 * through the out parameter. An exception also becomes Failed, carrying its message.
 */
namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Threading;

    using global::AlraLio.Common.Contracts;
    using global::AlraLio.Common.Contracts.Dtos;
    using global::AlraLio.Common.Contracts.Extensions;

    using Core.Contracts;
    
    using Engine.Common;

    [DataContract]
    public class FileComparerAction : AlraLioActionBase
    {
        [DataMember]
        public FileComparerDto FileComparer { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            try
            {
                var compararEngine = this.alraLioEngineFactory.GetBusinessEngine<IFileComparerEngine>();
                var path1 = this.ProductVersion.ReplaceVersion(this.FileComparer.Path1, true);
                var path2 = this.ProductVersion.ReplaceVersion(this.FileComparer.Path2, true);
                string fileNameDiff;
                // fileNameDiff is read only when the comparison reports a difference.
                var areEqual = compararEngine.Compare(this.FileComparer.ComparerType, path1, path2, this.FileComparer.FolderSearchPattern, out fileNameDiff);
                if (areEqual) return new TestResult(TestStatusEnum.Success, this.Id, this.FileComparer.Name, "Comparação realizada com sucesso. Os arquivos são iguais.")
                                     {
                                         ActivityType = this.GetType().Name
                                     };
                return new TestResult(TestStatusEnum.Failed, this.Id, this.FileComparer.Name, $"Foram encontradas diferenças na comparação do arquivo {fileNameDiff}.")
                           {
                               ActivityType = this.GetType().Name
                           };
            }
            catch (Exception ex)
            {
                // The result carries the action's own Id, not the DTO's Id as the restore action
                // does.
                return new TestResult(TestStatusEnum.Failed, this.Id, this.FileComparer.Name, ex.Message)
                               {
                                   ActivityType = this.GetType().Name
                               };
            }
        }
    }
}
