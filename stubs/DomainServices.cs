// Stand-in for the WCF RIA Services server framework (System.ServiceModel.DomainServices.*),
// written from this project's callers: the attributes, DomainService with ChangeSet and Submit,
// LinqToEntitiesDomainService, AttachAsModified, and AuthenticationBase with a plain in-memory
// account store in place of the ASP.NET sign-in service.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using System.ServiceModel.DomainServices.Server;

namespace System.ServiceModel.DomainServices.Hosting
{
    public sealed class EnableClientAccessAttribute : Attribute { }
}

namespace System.ServiceModel.DomainServices.Server
{
    public sealed class QueryAttribute : Attribute
    {
        public bool HasSideEffects { get; set; }
        public bool IsComposable { get; set; }
        public bool IsDefault { get; set; }
    }

    public sealed class UpdateAttribute : Attribute
    {
        public bool UsingCustomMethod { get; set; }
    }

    public sealed class InvokeAttribute : Attribute { }

    public sealed class IgnoreAttribute : Attribute { }

    public enum DomainOperation { Insert, Update, Delete }

    public class ChangeSetEntry
    {
        public ChangeSetEntry(DomainOperation operation, object entity, object originalEntity = null, params string[] customMethods)
        {
            Operation = operation;
            Entity = entity;
            OriginalEntity = originalEntity;
            CustomMethods = customMethods;
        }

        public DomainOperation Operation { get; }
        public object Entity { get; }
        public object OriginalEntity { get; }
        public string[] CustomMethods { get; }
    }

    public class ChangeSet
    {
        public ChangeSet(params ChangeSetEntry[] entries)
        {
            ChangeSetEntries = entries;
        }

        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get; }

        public T GetOriginal<T>(T clientEntity) where T : class
        {
            return (T)ChangeSetEntries.First(e => e.Entity == clientEntity).OriginalEntity;
        }
    }

    public abstract class DomainService
    {
        protected ChangeSet ChangeSet { get; private set; }

        // Calls Insert/Update/Delete + entity type name for each entry, then the custom methods
        // the entry names, then persists the whole change set once.
        public virtual void Submit(ChangeSet changeSet)
        {
            ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.ChangeSetEntries)
            {
                Invoke(entry.Operation + entry.Entity.GetType().Name, entry.Entity, false);
                foreach (string name in entry.CustomMethods)
                    Invoke(name, entry.Entity, true);
            }
            PersistChangeSet();
        }

        private void Invoke(string name, object entity, bool custom)
        {
            MethodInfo method = GetType().GetMethod(name);
            UpdateAttribute update = method?.GetCustomAttribute<UpdateAttribute>();
            if (method == null || method.IsDefined(typeof(IgnoreAttribute)) || custom && update?.UsingCustomMethod != true)
                throw new InvalidOperationException("No domain operation " + name + " for " + entity.GetType().Name);
            method.Invoke(this, new[] { entity });
        }

        protected virtual void PersistChangeSet() { }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext _objectContext;

        protected TContext ObjectContext => _objectContext ?? (_objectContext = new TContext());

        protected override void PersistChangeSet() => ObjectContext.SaveChanges();
    }

    public static class ObjectContextExtensions
    {
        // With an original, only the columns whose values differ from it are written.
        public static void AttachAsModified<T>(this ObjectSet<T> objectSet, T current, T original) where T : class
        {
            objectSet.Attach(current);
            if (original != null)
                objectSet.ApplyOriginalValues(original);
            else
                objectSet.Context.ObjectStateManager.ChangeObjectState(current, EntityState.Modified);
        }
    }
}

namespace System.ServiceModel.DomainServices.Server.ApplicationServices
{
    public class UserBase
    {
        public string Name { get; set; }
    }

    public abstract class AuthenticationBase<T> : DomainService where T : UserBase, new()
    {
        private readonly Dictionary<string, KeyValuePair<string, T>> _accounts = new Dictionary<string, KeyValuePair<string, T>>();
        private T _user;

        // The host's account store: adds an account with its password and saved user.
        public void AddAccount(string userName, string password, T user)
        {
            user.Name = userName;
            _accounts[userName] = new KeyValuePair<string, T>(password, user);
        }

        public T Login(string userName, string password, bool isPersistent, string customData)
        {
            _user = userName != null && _accounts.TryGetValue(userName, out var account) && account.Key == password ? account.Value : null;
            return _user;
        }

        public T GetUser() => _user ?? new T { Name = string.Empty };

        public void UpdateUser(T user)
        {
            if (_user == null || _user.Name != user.Name)
                throw new UnauthorizedAccessException("Only the signed-in user can be updated.");
            _accounts[user.Name] = new KeyValuePair<string, T>(_accounts[user.Name].Key, user);
            _user = user;
        }

        public T Logout()
        {
            _user = null;
            return GetUser();
        }
    }
}
