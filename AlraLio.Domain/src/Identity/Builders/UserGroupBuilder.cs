/*
 * Builds and modifies user groups as nodes of a tree and manages their members and mail addresses.
 * New groups start with the parent taken from AllUserGroup.UntrackedValue. Every parent change
 * copies the parent's root, hierarchy id and root branch, and a group whose parent has id 1
 * becomes its own root branch. Members can be added in memory, or created and removed through the
 * access-control service. Attaching an existing group loads its stored members from the
 * repository.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Repositories;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.Validations;
using AlraLio.Domain.Identity.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Identity.Builders
{
    public class UserGroupBuilder: TreeEntityBuilder<UserGroup>
    {
        private readonly IUserGroupAccessControl _userGroupAccessControl;
        private readonly IRepository<UserGroup> _userGroups;
        private readonly IManager<UserGroupMember, UserGroupMemberBuilder> _members;

        public UserGroupBuilder(IEntityBuilderServices<UserGroup> services, IRepository<UserGroup> userGroups, IManager<UserGroupMember, UserGroupMemberBuilder> members, IUserGroupAccessControl userGroupAccessControl): base(services)
        {
            _userGroups = userGroups ?? throw new ArgumentNullException(nameof(userGroups));
            _members = members ?? throw new ArgumentNullException(nameof(members));
            _userGroupAccessControl = userGroupAccessControl ?? throw new ArgumentNullException(nameof(userGroupAccessControl));

            // Goes through the overridden WithParent, so the tree fields are filled before any
            // caller chooses a parent.
            WithParent(AllUserGroup.UntrackedValue);

            Validations.AddType(typeof(UserGroupMustHaveOneAdministrator));
            Validations.AddType(typeof(UserGroupMailAddressesValidation));
        }

        public UserGroupBuilder WithDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;
            return this;
        }

        public UserGroupBuilder WithDescription(string description)
        {
            Instance.Description = description;
            return this;
        }

        /// <summary>
        /// A parentId of 0 places the group under the group with id 1 and makes it its own root
        /// branch. Any other id is looked up in the repository and passed to WithParent.
        /// </summary>
        public UserGroupBuilder WithParentId(long parentId)
        {
            if (parentId == 0)
            {
                WithParentId(1);
                Instance.RootBranchId = Instance.Id;
                return this;
            }

            var parent = _userGroups.FirstOrDefault(x => x.Id == parentId);

            return WithParent(parent) as UserGroupBuilder;
        }

        /// <summary>
        /// Example: for a parent with Id 5, RootId 1 and RootBranchId 3, the instance gets ParentId
        /// 5, RootId 1, RootBranchId 3 and a Hid derived from the parent's Hid and the instance's
        /// own Id. If the parent's Id is 1, RootBranchId becomes the instance's own Id instead.
        /// </summary>
        public override TreeEntityBuilder<UserGroup> WithParent(UserGroup parent)
        {
            Instance.ParentId = parent.Id;
            Instance.RootId = parent.RootId;
            Instance.Hid = parent.Hid.Child(Instance.Id);
            Instance.RootBranchId = parent.RootBranchId;

            if (parent.Id == 1)
            {
                Instance.RootBranchId = Instance.Id;
            }

            return this;
        }
        
        /// <summary>
        /// Adds the member only to the in-memory list, without calling the access-control service.
        /// A user id already in the list throws InvalidOperationException.
        /// </summary>
        public UserGroupBuilder AddMember(long userId, UserGroupMemberRoles roles)
        {
            if (Instance.Members == null)
            {
                Instance.Members = new List<UserGroupMember>();
            }

            if (Instance.Members.Any(x => x.UserId == userId))
            {
                throw new InvalidOperationException("Membro já existente");
            }

            var newMember = _members.Factory.New(a =>
            {
                a.WithRoles(roles);
                a.WithUserGroup(Instance);
                a.WithUserId(userId);
            });

            Instance.Members.Add(newMember);

            return this;
        }

        /// <summary>
        /// A member already in the loaded list just has its roles replaced and rebuilt. Otherwise
        /// the access-control service creates or updates the membership for this group's id, and
        /// the returned member is added only if no member with that user id is in the list yet.
        /// </summary>
        public UserGroupBuilder WithAddOrUpdateMembership(long userId, UserGroupMemberRoles roles)
        {
            if (Instance.Members == null)
            {
                Instance.Members = new List<UserGroupMember>();
            }
            
            var member = Instance.Members.FirstOrDefault(x => x.UserId == userId);

            if (member != null)
            {
                _members.Factory.Modify(member)
                    .WithRoles(roles)
                    .Build();
            }
            else
            {
                var newMember = _userGroupAccessControl.AddOrUpdateMembership(Instance.Id, userId, roles);

                if (!Instance.Members.Any(x => x.UserId == userId))
                {
                    Instance.Members.Add(newMember);
                }
            }

            return this;
        }

        /// <summary>
        /// The access-control service removes the memberships first. The loaded list is then pruned
        /// for each id, skipping ids that are not in it and skipping entirely when the list is
        /// null.
        /// </summary>
        public UserGroupBuilder RemoveMember(params long[] userIds)
        {   
            _userGroupAccessControl.RemoveMembership(Instance.Id, userIds);

            userIds.ToList().ForEach(id =>
            {
                var member = Instance.Members?.FirstOrDefault(x => x.UserId == id);

                if (member != null)
                {
                    Instance.Members.Remove(member);
                }
            });

            return this;
        }

        /// <summary>
        /// The duplicate check uses exact string equality, so two addresses that differ only in
        /// letter case are both accepted.
        /// </summary>
        public UserGroupBuilder AddMailAddress(string address)
        {
            if (Instance.MailsAddresses == null)
            {
                Instance.MailsAddresses = new List<string>();
            }

            if (Instance.MailsAddresses.Contains(address))
            {
                throw new InvalidOperationException("E-mail já existente");
            }

            Instance.MailsAddresses.Add(address);

            return this;
        }

        /// <summary>
        /// Replaces the whole list: existing addresses are cleared first, then each one goes
        /// through AddMailAddress. A repeated address in the input therefore throws after the
        /// earlier ones have already been added. Empty input leaves the list empty.
        /// </summary>
        public UserGroupBuilder WithMailAddresses(IEnumerable<string> addresses)
        {
            Instance.MailsAddresses?.Clear();

            if (!addresses.Any())
            {
                return this;
            }

            addresses.ToList().ForEach(x => AddMailAddress(x));

            return this;
        }
        
        /// <summary>
        /// Only groups with a non-zero Id get their members loaded, so the membership methods work
        /// against the stored members.
        /// </summary>
        public override IBuilder<UserGroup> WithInstance(UserGroup instance)
        {
            base.WithInstance(instance);

            if (Instance.Id != 0)
            {
                LoadMembers();
            }

            return this;
        }

        /// <summary>
        /// Refuses Id 0, since the repository is asked to load members by the group's identity.
        /// </summary>
        private void LoadMembers()
        {
            if (Instance.Id == 0)
            {
                throw new InvalidOperationException("Identificador invalido");
            }

            _userGroups.LoadMembers(new UserGroup[] { Instance });
        }
    }
}
