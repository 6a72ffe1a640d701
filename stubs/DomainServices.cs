// Stand-in for the WCF RIA Services server framework (System.ServiceModel.DomainServices.*), with
// a plain in-memory account store in place of the ASP.NET sign-in service.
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
        public bool HasSideEffects, IsComposable, IsDefault;
    }

    public sealed class UpdateAttribute : Attribute
    {
        public bool UsingCustomMethod;
    }

    public sealed class InvokeAttribute : Attribute { }

    public sealed class IgnoreAttribute : Attribute { }

    public enum DomainOperation { Insert, Update, Delete }

    public class ChangeSetEntry
    {
        public readonly DomainOperation Operation;
        public readonly object Entity, OriginalEntity;
        public readonly string[] CustomMethods;

        public ChangeSetEntry(DomainOperation operation, object entity, object originalEntity = null, params string[] customMethods) =>
            (Operation, Entity, OriginalEntity, CustomMethods) = (operation, entity, originalEntity, customMethods);
    }

    public class ChangeSet
    {
        public readonly ChangeSetEntry[] ChangeSetEntries;

        public ChangeSet(params ChangeSetEntry[] entries) => ChangeSetEntries = entries;

        public T GetOriginal<T>(T clientEntity) where T : class => (T)ChangeSetEntries.First(e => e.Entity == clientEntity).OriginalEntity;
    }

    public abstract class DomainService
    {
        protected ChangeSet ChangeSet { get; private set; }

        // For each entry, calls its operation + entity type name, then its custom methods; then saves once.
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
            // This stub finds only a public method named exactly after the operation plus the
            // entity type, such as InsertCustomer. RIA Services also accepts other prefixes such
            // as Add or Remove, and methods marked with Insert, Update or Delete attributes, which
            // this stub does not declare.
            MethodInfo method = GetType().GetMethod(name);
            if (method == null || method.IsDefined(typeof(IgnoreAttribute)) || custom && method.GetCustomAttribute<UpdateAttribute>()?.UsingCustomMethod != true)
                throw new InvalidOperationException("No domain operation " + name);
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
        private readonly Dictionary<string, (string Password, T User)> _accounts = new Dictionary<string, (string, T)>();
        private T _user;

        // The host fills the account store.
        public void AddAccount(string userName, string password, T user)
        {
            user.Name = userName;
            _accounts[userName] = (password, user);
        }

        public T Login(string userName, string password, bool isPersistent, string customData) =>
            _user = userName != null && _accounts.TryGetValue(userName, out var account) && account.Password == password ? account.User : null;

        public T GetUser() => _user ?? new T { Name = string.Empty };

        public void UpdateUser(T user)
        {
            if (_user?.Name != user.Name)
                throw new UnauthorizedAccessException();
            _user = user;
            _accounts[user.Name] = (_accounts[user.Name].Password, user);
        }

        public T Logout()
        {
            _user = null;
            return GetUser();
        }
    }
}
