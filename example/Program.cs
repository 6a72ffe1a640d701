/*
 * Drives the Northwind domain service and the sign-in service on the console. It reads customers,
 * then adds, changes and deletes first a customer and then a product and supplier pair, sending
 * each change set to a fresh NorthWindService. Submit calls, for each entry, the method named
 * after its operation and entity type and then saves once, so what one instance writes is read
 * back through another. It ends with the vacation bonus, an account's sign-in, update and
 * sign-out, and validation of two registrations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using RIA.Web;
using RIA.Web.Models;
using RIA.Web.Services;

// The start: does the host's part, running each operation of the domain services once and printing what came back.
internal static class Program
{
    private static void Main()
    {
        var service = new NorthWindService();
        // ToList loads the whole customers before the IDs are picked out in memory.
        Console.WriteLine("Customers: " + string.Join(", ", service.GetCustomers().ToList().Select(c => c.CustomerID)));
        Console.WriteLine("ALFKI: " + service.GetAdminCustomer("ALFKI").CompanyName);
        Console.WriteLine("Cities starting with Ma: " + string.Join(", ", service.GetCustomersStartWith("Ma").Select(c => c.City)));

        Submit(new ChangeSetEntry(DomainOperation.Insert, Customer.CreateCustomer("NEWCO", "New")));
        // The third argument is the original entity, the customer as the client last saw it, sent
        // alongside the changed copy.
        Submit(new ChangeSetEntry(DomainOperation.Update, Customer.CreateCustomer("NEWCO", "Renamed"), Customer.CreateCustomer("NEWCO", "New")));
        Console.Write("NEWCO added, changed to " + new NorthWindService().GetAdminCustomer("NEWCO").CompanyName);
        Submit(new ChangeSetEntry(DomainOperation.Delete, Customer.CreateCustomer("NEWCO", "Renamed")));
        Console.WriteLine(", removed");

        // Added before the custom update so that what it writes to Trace appears on the console;
        // the tests expect exactly the line update.
        Trace.Listeners.Add(new ConsoleTraceListener());
        Console.Write("Custom update writes: ");
        // After UpdateCustomer, Submit calls SpecialCascadedUpdate by name, which Invoke accepts
        // only for a method marked Update(UsingCustomMethod = true); any other name throws
        // InvalidOperationException.
        Submit(new ChangeSetEntry(DomainOperation.Update, Customer.CreateCustomer("ALFKI", "Alfreds Futterkiste"), Customer.CreateCustomer("ALFKI", "Alfreds Futterkiste"), "SpecialCascadedUpdate"));

        var product = new Product { ProductName = "Tofu" };
        var supplier = new Supplier { CompanyName = "Tokyo Traders" };
        // Both inserts travel in one change set, so Submit calls InsertProduct and then
        // InsertSupplier before a single save.
        Submit(new ChangeSetEntry(DomainOperation.Insert, product), new ChangeSetEntry(DomainOperation.Insert, supplier));
        // Reads the IDs back from the inserted objects; the tests expect a nonzero store-generated
        // key here, and both later change sets rely on it.
        int productId = product.ProductID, supplierId = supplier.SupplierID;
        Submit(new ChangeSetEntry(DomainOperation.Update, new Product { ProductID = productId, ProductName = "Konbu" }, new Product { ProductID = productId }),
            new ChangeSetEntry(DomainOperation.Update, new Supplier { SupplierID = supplierId, CompanyName = "Mayumi's" }, new Supplier { SupplierID = supplierId }));
        service = new NorthWindService();
        // Last runs in memory after ToList, and it names the new rows only if they come last in
        // the order the store returns them.
        Console.Write($"Product {productId} and supplier {supplierId} added, changed to {service.GetProducts().ToList().Last().ProductName}, {service.GetSuppliers().ToList().Last().CompanyName}");
        Submit(new ChangeSetEntry(DomainOperation.Delete, new Product { ProductID = productId }), new ChangeSetEntry(DomainOperation.Delete, new Supplier { SupplierID = supplierId }));
        Console.WriteLine(", removed");

        // The tests expect 20 days from five full years of service and 10 below that, and 2010
        // lies more than five years back.
        Console.WriteLine($"Vacation bonus, hired 2010-03-01: {service.CalculateVacationBonus(new DateTime(2010, 3, 1))} days, a year ago: {service.CalculateVacationBonus(DateTime.Today.AddYears(-1))}");

        var authentication = new AuthenticationService();
        authentication.AddAccount("ann", "secret", new User());
        User user = authentication.Login("ann", "secret", false, null);
        user.FriendlyName = "Ann Lee";
        // The tests expect DisplayName to show the FriendlyName once it is set, and the account
        // name before that.
        authentication.UpdateUser(user);
        Console.Write("Signed in as " + authentication.GetUser().DisplayName);
        authentication.Logout();
        // The tests expect an empty Name after Logout, so this prints ''.
        Console.WriteLine(", signed out: '" + authentication.GetUser().Name + "'");

        // The first registration is expected to pass. The second has a three-character name
        // containing a space, an incomplete address and no question or answer, so several messages
        // are printed.
        foreach (var data in new[] { new RegistrationData { UserName = "ann_lee", Email = "ann@example.com", Question = "Pet?", Answer = "Rex" }, new RegistrationData { UserName = "a b", Email = "ann@" } })
        {
            var results = new List<ValidationResult>();
            // Passing true for validateAllProperties makes the length and format attributes run
            // too; with false, only the Required attributes would be checked.
            Validator.TryValidateObject(data, new ValidationContext(data), results, true);
            Console.WriteLine($"Registration {data.UserName}: " + (results.Count == 0 ? "valid" : string.Join(" ", results.Select(r => r.ErrorMessage))));
        }
    }

    /// <summary>
    /// Each change set gets a new service, so nothing a previous Submit set on the service carries
    /// over.
    /// </summary>
    private static void Submit(params ChangeSetEntry[] entries) => new NorthWindService().Submit(new ChangeSet(entries));
}
