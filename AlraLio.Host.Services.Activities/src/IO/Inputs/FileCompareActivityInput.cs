/*
 * Declares the two path fields of the file-compare input over FileCompareActivityDto, matching
 * what FileCompareActivityMutation reads.
 */
using AlraLio.Dtos.Activities.IO;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.IO.Inputs
{
    internal class FileCompareActivityInput : ActivityInput<FileCompareActivityDto>
    {
        public FileCompareActivityInput()
        {
            Field(x => x.LeftFilePath);
            Field(x => x.RightFilePath);
        }
    }
}
