/*
 * Names two directories to compare, a subdirectory flag defaulting to false, and a file search
 * pattern.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.IO
{
    public class DirectoryCompareActivityDto : ActivityDto
    {
        public string LeftDirectoryPath { get; set; }

        public string RightDirectoryPath { get; set; }

        public bool IncludeSubDirectories { get; set; }

        public string FileSearchPattern { get; set; }
    }
}
