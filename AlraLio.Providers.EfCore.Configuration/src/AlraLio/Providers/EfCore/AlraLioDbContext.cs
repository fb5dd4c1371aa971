/*
 * Serves as the EF Core context and unit of work, and turns change-tracker activity into domain
 * events on IEventBus. Added entities raise created events, and state changes raise created,
 * deleted or modified events. Deleting an ISoftDelete entity stamps DeletedAt and keeps the row as
 * Modified. Model building applies every configuration class found in this assembly, then adds a
 * DeletedAt filter and index to each soft-delete hierarchy root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using AlraLio.Core;
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Providers.EfCore.Services;

namespace AlraLio.Providers.EfCore
{
    public class AlraLioDbContext : DbContext, IUnitOfWork
    {
        /// <summary>
        /// Only IUnitOfWork callers get this pass. Flagging a property of an Unchanged entry moves
        /// that entry to Modified, which raises StateChanged and so a modified event. ToList
        /// snapshots the properties before those state changes begin.
        /// </summary>
        void IUnitOfWork.SaveChanges()
        {
            // Called by an event handler while an outer DetectChanges runs, EF Core skips detecting
            // again; what the handler changed is flagged here instead.
            foreach (var property in ChangeTracker.Entries().Where(e => e.State == EntityState.Unchanged || e.State == EntityState.Modified).SelectMany(e => e.Properties)
                         .Where(p => !p.IsModified && !p.Metadata.GetValueComparer().Equals(p.OriginalValue, p.CurrentValue)).ToList())
                property.IsModified = true;
            base.SaveChanges();
        }

        #region Soft Delete

        /// <summary>
        /// Each soft-delete root's query filter reads this per context instance: false makes this
        /// context's queries also return rows with DeletedAt set. The deletion handler does not
        /// read it.
        /// </summary>
        public bool IsSoftDeleteEnabled { get; set; } = true;
        private void ChangeTrackerSoftDeleteHandler(object sender, EntityStateChangedEventArgs e)
        {
            if (e.Entry.State == EntityState.Deleted && e.Entry.Entity is ISoftDelete)
            {
                (e.Entry.Entity as ISoftDelete).DeletedAt = DateTime.UtcNow;
                // Turning Deleted into Modified keeps the row; this raises StateChanged again, so
                // the general handler publishes a modified event for this entry.
                e.Entry.State = EntityState.Modified;
                // The nested StateChanged from the line above has already published the modified
                // event, so subscribers get it before this deleted event.
                var eventData = GetEntityEvent(e.Entry, typeof(EntityDeleted<>));
                _events.PublishObject(eventData);
            }
        }

        #endregion Soft Delete

        #region Events Handler

        private void ChangeTrackerStateChangedEventsHandler(object sender, EntityStateChangedEventArgs e)
        {
            // Drops stale notifications. Once the soft-delete handler turns Deleted into Modified,
            // the outer Deleted notification arrives with Entry.State already Modified, so
            // NewState differs and no second event is published.
            if (e.Entry.Entity is Entity && e.NewState == e.Entry.State)
            {
                var entityEvent = GetEntityEvent(e.Entry);
                if (entityEvent != null)
                {
                    _events.PublishObject(entityEvent);
                }
            }
        }

        /// <summary>
        /// Entities that are first being tracked raise Tracked rather than StateChanged, so created
        /// events come from here; entities loaded by queries are excluded.
        /// </summary>
        private void ChangeTrackerTrackerEventsHandler(object sender, EntityTrackedEventArgs e)
        {
            if (e.Entry.Entity is Entity && !e.FromQuery && e.Entry.State == EntityState.Added)
            {
                var ev = GetEntityEvent(e.Entry, typeof(EntityCreated<>));
                _events.PublishObject(ev);
            }
        }

        #endregion Events Handler

        #region Events Handler Helper

        private static IDictionary<string, PropertyInfo> _propertyInfoCache = new System.Collections.Concurrent.ConcurrentDictionary<string, PropertyInfo>();

        private static object GetEntityEvent(EntityEntry e)
        {
            switch (e.State)
            {
                case EntityState.Added:
                    return GetEntityEvent(e, typeof(EntityCreated<>));
                case EntityState.Deleted:
                    return GetEntityEvent(e, typeof(EntityDeleted<>));
                case EntityState.Modified:
                    return GetEntityModified(e);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Closes the event type over the entity's runtime type, so a derived instance gets an
        /// event of the derived type. The event is created through its parameterless constructor,
        /// with Entity set.
        /// </summary>
        private static object GetEntityEvent(EntityEntry e, Type eventType)
        {
            eventType = eventType.MakeGenericType(e.Entity.GetType());
            var eventInstance = Activator.CreateInstance(eventType);
            var eventProp = GetPropertyInfo(eventType, "Entity");
            eventProp.SetValue(eventInstance, e.Entity);
            return eventInstance;
        }

        /// <summary>
        /// Changes holds only the properties flagged as modified, each with its original and
        /// current value, copied into a list when the event is built.
        /// </summary>
        private static object GetEntityModified(EntityEntry e)
        {
            var eventInstance = GetEntityEvent(e, typeof(EntityModified<>));

            var changeProp = GetPropertyInfo(eventInstance.GetType(), "Changes");
            changeProp.SetValue(eventInstance, e.Properties.Where(x => x.IsModified)
                .Select(x => new EntityModifiedPropertyChange()
                {
                    PropertyName = x.Metadata.Name,
                    CurrentValue = x.CurrentValue,
                    OriginalValue = x.OriginalValue
                })
                .ToList());

            return eventInstance;
        }

        /// <summary>
        /// Between the check and the lock another thread can add the key. Add then throws, and the
        /// catch swallows that only when the key is present, rethrowing any other failure.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(Type t, string propertyName)
        {
            var key = $"{t.FullName}.{propertyName}";
            if (!_propertyInfoCache.ContainsKey(key))
            {
                lock (_propertyInfoCache)
                {
                    try
                    {
                        _propertyInfoCache.Add(key, t.GetProperty(propertyName));
                    }
                    catch
                    {
                        if (!_propertyInfoCache.ContainsKey(key))
                        {
                            throw;
                        }
                    }
                }
            }
            return _propertyInfoCache[key];
        }

        #endregion Events Handler Helper

        #region On Model Creating Registers

        /// <summary>
        /// Both static caches are filled on the first model build. Configuration classes are
        /// matched by interface name only, use just their first such interface and need a
        /// parameterless constructor. That interface's generic argument is the entity type
        /// ApplyConfiguration is closed over.
        /// </summary>
        private void EntitiesOnModelCreating(ModelBuilder modelBuilder)
        {
            if (_applyConfigurationMethodInfo == null)
            {
                _applyConfigurationMethodInfo = modelBuilder.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).
                    First(m => m.Name.Equals("ApplyConfiguration", StringComparison.OrdinalIgnoreCase));
            }

            if (_configurations == null)
            {
                _configurations = typeof(AlraLioDbContext).Assembly.GetTypes()
                    .Select(t => new { t, i = t.GetInterfaces().FirstOrDefault(i => i.Name.Equals(typeof(IEntityTypeConfiguration<>).Name, StringComparison.Ordinal)) })
                    .Where(it => it.i != null)
                    .Select(it => (it.i.GetGenericArguments()[0], Activator.CreateInstance(it.t)))
                    .ToList();
            }

            _configurations.ForEach(it=> _applyConfigurationMethodInfo.MakeGenericMethod(it.Item1).Invoke(modelBuilder, new[] { it.Item2 }));

            _configurations.ForEach(it =>
            {
                if (typeof(Entity).IsAssignableFrom(it.Item1))
                {
                    // The database never generates Ids for Entity types, so they must be set
                    // before saving; each such type needs a property named Id.
                    modelBuilder.Entity(it.Item1).Property("Id").ValueGeneratedNever();
                }
            });
            
            foreach (var entity in modelBuilder.Model.GetEntityTypes())
            {
                var property = entity.FindProperty("Discriminator");
                if (property == null)
                    continue;
                property.SetMaxLength(48);
            }
        }

        #endregion On Model Creating Registers

        #region Soft Delete On Model Creating Registers

        private static MethodInfo _applySoftDeleteMethodInfo = typeof(AlraLioDbContext).GetMethod(nameof(ApplySoftDelete));
        /// <summary>
        /// Each ISoftDelete type must also derive from Entity, or MakeGenericMethod rejects
        /// ApplySoftDelete's constraint and throws.
        /// </summary>
        private void SoftDeleteOnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                if (typeof(ISoftDelete).IsAssignableFrom(entityType.ClrType))
                {
                    var method = _applySoftDeleteMethodInfo.MakeGenericMethod(entityType.ClrType);
                    method.Invoke(this, new object[] { modelBuilder });
                }
            }
        }

        public void ApplySoftDelete<TEntity>(ModelBuilder modelBuilder) where TEntity : Entity, ISoftDelete
        {
            // EF Core allows query filters only on root entity types, so only the root gets the
            // filter and index, and derived types share its filter.
            if (modelBuilder.Entity<TEntity>().Metadata.GetRootType().ClrType == typeof(TEntity))
            {
                modelBuilder.Entity<TEntity>().HasQueryFilter(x => x.DeletedAt == null || !IsSoftDeleteEnabled);
                modelBuilder.Entity<TEntity>().HasIndex(x => (object)x.DeletedAt);
            }
        }

        #endregion Soft Delete On Model Creating Registers

        private readonly IEventBus _events;

        public AlraLioDbContext(IEventBus events, DbContextOptions options) : base(options)
        {
            _events = events ?? throw new ArgumentNullException(nameof(events));
            // The soft-delete handler is subscribed before the general one, so it runs first on
            // each StateChanged. Its rewrite to Modified is handled before the general handler
            // sees the outer Deleted notification.
            ChangeTracker.StateChanged += ChangeTrackerSoftDeleteHandler;
            ChangeTracker.Tracked += ChangeTrackerTrackerEventsHandler;
            ChangeTracker.StateChanged += ChangeTrackerStateChangedEventsHandler;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            EntitiesOnModelCreating(modelBuilder);
            SoftDeleteOnModelCreating(modelBuilder);
        }

        /// <summary>
        /// Goes straight to DbContext's cancellable overload, without the modified-flag pass of
        /// IUnitOfWork.SaveChanges.
        /// </summary>
        public Task SaveChangesAsync() => SaveChangesAsync(default);

        #region Helpers

        private static MethodInfo _applyConfigurationMethodInfo;
        private static List<(Type, object)> _configurations;

        #endregion Helpers
    }
}
