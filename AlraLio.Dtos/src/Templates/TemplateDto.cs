/*
 * Named template holding data of type T, with user-group permissions; the non-generic form fixes T
 * to object.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Templates
{
    public class TemplateDto<T>
    {
        public string DisplayName { get; set; }
        public T Data { get; set; }

        public ICollection<TemplateUserGroupPermissionsDto> UserGroupPermissions { get; set; }
    }

    public class TemplateDto : TemplateDto<object>
    {
    }
}
