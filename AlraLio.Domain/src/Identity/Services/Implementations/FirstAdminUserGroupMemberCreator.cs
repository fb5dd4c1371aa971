/*
 * Makes a user an administrator of group 1 when no user other than user 1 holds that role. The
 * membership is built through the member manager's CreateIfNotExists, matched on the user's ID.
 * The unit of work then saves the changes.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.UoW;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services.Implementations
{
    public class FirstAdminUserGroupMemberCreator: IFirstAdminUserGroupMemberCreator
    {
        private readonly IManager<UserGroupMember, UserGroupMemberBuilder> _userGroupMembers;
        private readonly IUnitOfWork _uow;

        public FirstAdminUserGroupMemberCreator(IManager<UserGroupMember, UserGroupMemberBuilder> userGroupMembers,
                                                IUnitOfWork uow)
        {
            _userGroupMembers = userGroupMembers ?? throw new ArgumentNullException(nameof(userGroupMembers));
            _uow = uow ?? throw new ArgumentNullException(nameof(uow));
        }

        public void CreateFirstAdminAllUserGroupMemberIfNoAdmin(User user)
        {
            var checkIfFirstUser = CheckIfFirstUser();
            if(checkIfFirstUser == true)
            {
                _userGroupMembers.CreateIfNotExists(x => x.UserId == user.Id, y => {
                    y.WithUserId(user.Id);
                    y.WithRole(UserGroupMemberRoles.Administrator);
                    y.WithUserGroupId(1L);
                });
                
            }
            // Runs whether or not a membership was built, so the save also happens when the check
            // fails.
            _uow.SaveChanges();
        }

        private bool CheckIfFirstUser()
        {
            // The administrators of user 1 are ignored. For example, if only user 1 is an
            // administrator, the next user checked is still made one.
            return !_userGroupMembers.Repository.Any(x => x.UserId != 1L &&
                                                                          x.Roles == UserGroupMemberRoles.Administrator);
            
        }
    }
}
