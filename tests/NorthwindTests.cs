/*
 * Runs NorthWindService against the database. The tests read customers whole, by ID and by city
 * prefix, and take customers, products and suppliers through insert, update and delete via Submit.
 * Each change set goes to a new service, and each check reads through another new one. One test
 * checks that Submit dispatches only a method marked as a custom update.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using RIA.Web.Models;
using RIA.Web.Services;
using Xunit;

// One class, so that its tests take turns with the Northwind.db beside them.
public class NorthwindTests
{
    [Fact]
    public void CustomersAreReadWholeByIdAndByCityPrefix()
    {
        var service = new NorthWindService();
        // The IDs are sorted before the comparison, since the test does not rely on the order in
        // which the store returns rows.
        Assert.Equal(new[] { "ALFKI", "BLAUS", "BONAP" }, service.GetCustomers().ToList().Select(c => c.CustomerID).OrderBy(id => id));
        Assert.Equal("Alfreds Futterkiste", service.GetAdminCustomer("ALFKI").CompanyName);
        // An unknown ID is expected to give null rather than throw.
        Assert.Null(service.GetAdminCustomer("NOONE"));
        Assert.Equal(new[] { "Mannheim", "Marseille" }, service.GetCustomersStartWith("Ma").Select(c => c.City).OrderBy(city => city));
    }

    [Fact]
    public void CustomersAreAddedChangedAndRemovedThroughSubmit()
    {
        var added = Customer.CreateCustomer("NEWCO", "New");
        added.City = "Oslo";
        Submit(new ChangeSetEntry(DomainOperation.Insert, added));
        Assert.Equal("Oslo", new NorthWindService().GetAdminCustomer("NEWCO").City);

        // The client's copy has no City; only the changed CompanyName is written.
        Submit(new ChangeSetEntry(DomainOperation.Update, Customer.CreateCustomer("NEWCO", "Renamed"), Customer.CreateCustomer("NEWCO", "New")));
        var changed = new NorthWindService().GetAdminCustomer("NEWCO");
        Assert.Equal(("Renamed", "Oslo"), (changed.CompanyName, changed.City));

        Submit(new ChangeSetEntry(DomainOperation.Delete, Customer.CreateCustomer("NEWCO", "Renamed")));
        Assert.Null(new NorthWindService().GetAdminCustomer("NEWCO"));
    }

    [Fact]
    public void OnlyTheMarkedCustomMethodIsDispatched()
    {
        var output = new StringWriter();
        Trace.Listeners.Add(new TextWriterTraceListener(output));
        Customer Alfki() => Customer.CreateCustomer("ALFKI", "Alfreds Futterkiste");
        Submit(new ChangeSetEntry(DomainOperation.Update, Alfki(), Alfki(), "SpecialCascadedUpdate"));
        Assert.Equal("update", output.ToString().Trim());
        Assert.Throws<InvalidOperationException>(() => Submit(new ChangeSetEntry(DomainOperation.Update, Alfki(), Alfki(), "UpdateMyCustomer")));
        // Still only one line. UpdateCustomer ran before the unmarked UpdateMyCustomer made Invoke
        // throw, so UpdateCustomer itself writes nothing to Trace, and the throw comes before
        // PersistChangeSet, so nothing is saved.
        Assert.Equal("update", output.ToString().Trim());
    }

    [Fact]
    public void ProductsGetTheGeneratedIdAndChange() =>
        AddChangeRemove(s => s.GetProducts(), (id, name) => new Product { ProductID = id, ProductName = name }, p => p.ProductID, p => p.ProductName);

    [Fact]
    public void SuppliersGetTheGeneratedIdAndChange() =>
        AddChangeRemove(s => s.GetSuppliers(), (id, name) => new Supplier { SupplierID = id, CompanyName = name }, s => s.SupplierID, s => s.CompanyName);

    private static void AddChangeRemove<T>(Func<NorthWindService, IQueryable<T>> rows, Func<int, string, T> make, Func<T, int> key, Func<T, string> name)
    {
        // Key 0 leaves the key to the store, and the insert must fill it in on this same object,
        // which the assertion below checks.
        T added = make(0, "New");
        Submit(new ChangeSetEntry(DomainOperation.Insert, added));
        int id = key(added);
        // Each read goes through a new service and filters in memory after ToList; SingleOrDefault
        // gives null once the row is gone.
        string Stored() => rows(new NorthWindService()).ToList().Where(r => key(r) == id).Select(name).SingleOrDefault();
        Assert.NotEqual(0, id);
        Assert.Equal("New", Stored());

        // The original carries the name as stored, and the client copy carries the new one, under
        // the same generated key.
        Submit(new ChangeSetEntry(DomainOperation.Update, make(id, "Renamed"), make(id, "New")));
        Assert.Equal("Renamed", Stored());

        Submit(new ChangeSetEntry(DomainOperation.Delete, make(id, "Renamed")));
        Assert.Null(Stored());
    }

    private static void Submit(ChangeSetEntry entry) => new NorthWindService().Submit(new ChangeSet(entry));
}
