/*
 * Names a left and a right file path for comparison.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.IO
{
    public class FileCompareActivityDto : ActivityDto
    {

        public string LeftFilePath { get; set; }

        public string RightFilePath { get; set; }
    }
}
