/*
 * Declares the directory-compare input fields over DirectoryCompareActivityDto, on top of those
 * from ActivityInput. These four fields are what DirectoryCompareActivityMutation reads.
 */
using AlraLio.Dtos.Activities.IO;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.IO.Inputs
{
    internal class DirectoryCompareActivityInput : ActivityInput<DirectoryCompareActivityDto>
    {
        public DirectoryCompareActivityInput()
        {
            Field(x => x.LeftDirectoryPath);
            Field(x => x.RightDirectoryPath);
            Field(x => x.IncludeSubDirectories);
            Field(x => x.FileSearchPattern);
        }
    }
}
