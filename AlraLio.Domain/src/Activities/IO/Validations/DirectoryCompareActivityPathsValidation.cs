/*
 * Checks that both directory paths of a compare activity are non-blank and returns one result with
 * a separate item for each path.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.IO.Entities;

namespace AlraLio.Domain.Activities.IO.Validations
{
    /// <summary>
    /// Both directory paths are required; each is reported as its own item.
    /// </summary>
    public class DirectoryCompareActivityPathsValidation : Validation<DirectoryCompareActivity>
    {
        public override ValidationResult Validate(DirectoryCompareActivity instance)
        {
            // Both items are always built. With both paths blank, the result holds two failures,
            // one under LeftDirectoryPath and one under RightDirectoryPath. A whitespace-only path
            // fails like a null one.
            return new ValidationResult(
                new ValidationItem(nameof(DirectoryCompareActivity.LeftDirectoryPath), !string.IsNullOrWhiteSpace(instance.LeftDirectoryPath), "O caminho do diretório da esquerda deve ser informado"),
                new ValidationItem(nameof(DirectoryCompareActivity.RightDirectoryPath), !string.IsNullOrWhiteSpace(instance.RightDirectoryPath), "O caminho do diretório da direita deve ser informado"));
        }
    }
}
