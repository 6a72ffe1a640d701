/*
 * An Entity Framework ObjectContext over the connection string named NorthwindEntities, exposing
 * sets of customers, products and suppliers. The assembly attributes declare two NorthwindModel
 * associations: Customer to Order as zero-or-one to many, and Customer to CustomerDemographic as
 * many to many.
 */
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using RIA.Web.Models;

[assembly: EdmRelationship("NorthwindModel", "FK_Orders_Customers", "Customers", RelationshipMultiplicity.ZeroOrOne, typeof(Customer), "Orders", RelationshipMultiplicity.Many, typeof(Order))]
[assembly: EdmRelationship("NorthwindModel", "CustomerCustomerDemo", "CustomerDemographics", RelationshipMultiplicity.Many, typeof(CustomerDemographic), "Customers", RelationshipMultiplicity.Many, typeof(Customer))]

namespace RIA.Web.Models
{
    public partial class NorthwindEntities : ObjectContext
    {
        /// <summary>
        /// The name= form looks the connection string up in the configuration file; the second
        /// argument is the default entity container.
        /// </summary>
        public NorthwindEntities() : base("name=NorthwindEntities", "NorthwindEntities")
        {
            Customers = CreateObjectSet<Customer>();
            Products = CreateObjectSet<Product>();
            Suppliers = CreateObjectSet<Supplier>();
        }

        public ObjectSet<Customer> Customers { get; }
        public ObjectSet<Product> Products { get; }
        public ObjectSet<Supplier> Suppliers { get; }
    }
}
