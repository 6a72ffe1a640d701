/*
 * Exposes the Northwind customer, product and supplier sets to RIA Services clients through an
 * Entity Framework object context. Default queries return whole entity sets, and each set has
 * insert, update and delete methods that put entities from a submitted change set into the right
 * state in ObjectContext, which the base domain service then saves. Customers also have a lookup
 * by key, a city-prefix filter and a custom update entry point, and one invoke operation computes
 * vacation days from a hire date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Diagnostics;

namespace RIA.Web.Services
{
    // Implements application logic using the NorthwindEntities context.
    [EnableClientAccess()]
    public class NorthWindService : LinqToEntitiesDomainService<global::RIA.Web.Models.NorthwindEntities>
    {
        /// <summary>
        /// IsComposable=false stops clients from appending query operators, and FirstOrDefault
        /// returns null when no customer has this ID.
        /// </summary>
        [Query(HasSideEffects=false, IsComposable = false)]
        public global::RIA.Web.Models.Customer GetAdminCustomer(string id)
        {
            return this.ObjectContext.Customers.Where(cust => cust.CustomerID == id).FirstOrDefault();
        }

        [Query()]
        public IEnumerable<global::RIA.Web.Models.Customer> GetCustomersStartWith(string text)
        {
            // Filters customers whose City begins with the given text; the query is returned
            // unexecuted.
            return this.ObjectContext.Customers.Where(cust => cust.City.StartsWith(text));
        }

        /// <summary>
        /// UsingCustomMethod=true exposes this as a named method clients call on a Customer; its
        /// body only writes a debug line and changes nothing in the context.
        /// </summary>
        [Update(UsingCustomMethod=true)]
        public void SpecialCascadedUpdate(global::RIA.Web.Models.Customer cust)
        {
            Debug.WriteLine("update");
        }
 
        /// <summary>
        /// Ignore keeps this method out of the client-visible operations, so it is not used as the
        /// Customer update method despite its name.
        /// </summary>
        [Ignore()]
        public void UpdateMyCustomer(global::RIA.Web.Models.Customer cust)
        {
            Debug.WriteLine("update");
        }

        [Invoke()]
        public int CalculateVacationBonus(DateTime hireDate)
        {
            // if employee has worked for the company for 5 years or more,
            // they qualify for extra vacation.

            int result;
            // Counts completed years: a hire date in June five calendar years before a March today
            // gives numYears 5, but adding 5 years lands in June, after today, so it drops to 4
            // and the result is 10.
            DateTime today = DateTime.Today;
            int numYears = today.Year - hireDate.Year;

            if (hireDate.AddYears(numYears) > today)
		        numYears--;

            // Five full years or more yields 20, fewer yields 10; a hire date in the future gives
            // a negative count and therefore 10.
            if (numYears < 5)
                result = 10; // normal company vacation time
            else
                result = 20; // extra vacation time
            return result;
        }

        /// <summary>
        /// IsDefault marks this as the query clients use for Customer; returning IQueryable lets
        /// client filters run in the database.
        /// </summary>
        [Query(IsDefault = true)]
        public IQueryable<global::RIA.Web.Models.Customer> GetCustomers()
        {
            return this.ObjectContext.Customers;
        }

        public void InsertCustomer(global::RIA.Web.Models.Customer customer)
        {
            // A customer already tracked by the context only needs its state switched to Added; a
            // detached one has no state entry to change, so it is added to the set instead.
            if ((customer.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(customer, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Customers.AddObject(customer);
            }
        }

        public void UpdateCustomer(global::RIA.Web.Models.Customer currentCustomer)
        {
           // AttachAsModified pairs the submitted customer with the original values taken from the
           // change set, so the properties that differ are marked modified.
           this.ObjectContext.Customers.AttachAsModified(currentCustomer, this.ChangeSet.GetOriginal(currentCustomer));
        }

        public void DeleteCustomer(global::RIA.Web.Models.Customer customer)
        {
            // DeleteObject works only on tracked entities, so a detached customer is attached
            // first.
            if ((customer.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Customers.Attach(customer);
            }
            this.ObjectContext.Customers.DeleteObject(customer);
        }

        [Query(IsDefault = true)]
        public IQueryable<global::RIA.Web.Models.Product> GetProducts()
        {
            return this.ObjectContext.Products;
        }

        public void InsertProduct(global::RIA.Web.Models.Product product)
        {
            // Same state handling as InsertCustomer, applied to the Products set.
            if ((product.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(product, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Products.AddObject(product);
            }
        }

        public void UpdateProduct(global::RIA.Web.Models.Product currentProduct)
        {
           // As for customers, the original product comes from the change set so only changed
           // properties are marked modified.
           this.ObjectContext.Products.AttachAsModified(currentProduct, this.ChangeSet.GetOriginal(currentProduct));
        }

        public void DeleteProduct(global::RIA.Web.Models.Product product)
        {
            if ((product.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Products.Attach(product);
            }
            this.ObjectContext.Products.DeleteObject(product);
        }

        [Query(IsDefault = true)]
        public IQueryable<global::RIA.Web.Models.Supplier> GetSuppliers()
        {
            return this.ObjectContext.Suppliers;
        }

        public void InsertSupplier(global::RIA.Web.Models.Supplier supplier)
        {
            if ((supplier.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(supplier, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Suppliers.AddObject(supplier);
            }
        }

        public void UpdateSupplier(global::RIA.Web.Models.Supplier currentSupplier)
        {
           this.ObjectContext.Suppliers.AttachAsModified(currentSupplier, this.ChangeSet.GetOriginal(currentSupplier));
        }

        public void DeleteSupplier(global::RIA.Web.Models.Supplier supplier)
        {
            // As for customers and products, a detached supplier is attached before it is marked
            // for deletion.
            if ((supplier.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Suppliers.Attach(supplier);
            }
            this.ObjectContext.Suppliers.DeleteObject(supplier);
        }
    }
}
