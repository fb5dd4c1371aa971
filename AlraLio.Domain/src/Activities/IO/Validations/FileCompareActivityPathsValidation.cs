/*
 * Checks that both file paths of a compare activity are given and returns one result with a
 * separate item for each path.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.IO.Entities;

namespace AlraLio.Domain.Activities.IO.Validations
{
    /// <summary>
    /// Both file paths are required; each is reported as its own item.
    /// </summary>
    public class FileCompareActivityPathsValidation : Validation<FileCompareActivity>
    {
        public override ValidationResult Validate(FileCompareActivity instance)
        {
            // Each path is checked on its own: a left path of "  " with a right path of "b.txt"
            // fails only the LeftFilePath item. Nothing here checks whether the file exists.
            return new ValidationResult(
                new ValidationItem(nameof(FileCompareActivity.LeftFilePath), !string.IsNullOrWhiteSpace(instance.LeftFilePath), "O caminho do arquivo da esquerda deve ser informado"),
                new ValidationItem(nameof(FileCompareActivity.RightFilePath), !string.IsNullOrWhiteSpace(instance.RightFilePath), "O caminho do arquivo da direita deve ser informado"));
        }
    }
}
