/*
 * Validates that an export history's file name holds no character the platform forbids in file
 * names, and reports the outcome under the FileName key.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Export.Entities;
using System.IO;

namespace AlraLio.Domain.Export.Validations
{
    public class ExportHistoryFileNameValidation<T> : Validation<T> where T : ExportHistory
    {
        public override ValidationResult Validate(T instance)
        {
            return new ValidationResult(
                new ValidationItem(
                    "FileName",
                    HasValidFileName(instance.FileName),
                    "A exportação deve gerar um arquivo com nome válido."));
        }

        public static bool HasValidFileName(string fileName)
        {
            // An empty or missing name passes, which lets history records created with no file
            // name get through validation.
            if (string.IsNullOrWhiteSpace(fileName)) return true;
            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var c in invalidChars)
            {
                // A single forbidden character fails the check; for example, "a/b.zip" fails
                // because '/' is in the invalid list.
                if (fileName.IndexOf(c) >= 0) return false;
            }
            return true;
        }
    }
}
