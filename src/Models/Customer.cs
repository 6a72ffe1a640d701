/*
 * Defines the Customer entity of the NorthwindModel conceptual model as an Entity Framework
 * EntityObject keyed by CustomerID. Each scalar property keeps its value in a private backing
 * field and wraps every write in ReportPropertyChanging and ReportPropertyChanged so the object
 * context can track the change. The two navigation properties have no fields and read their
 * collections from the RelationshipManager instead. CreateCustomer fills the two non-nullable
 * strings in one call, and the nested CustomerMetadata class, named by the MetadataType attribute,
 * mirrors the property names so data annotations can be attached there rather than on this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RIA.Web.Models
{
    /// <summary>
    /// No Metadata documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="NorthwindModel", Name="Customer")]
    [MetadataType(typeof(Customer.CustomerMetadata))]
    public class Customer : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Customer object.
        /// </summary>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="companyName">Initial value of the CompanyName property.</param>
        public static Customer CreateCustomer(global::System.String customerID, global::System.String companyName)
        {
            // Only the key and company name are set, the two properties declared IsNullable=false;
            // the other strings stay null, which their setters allow. Passing null for either
            // argument makes the matching setter throw.
            Customer customer = new Customer();
            customer.CustomerID = customerID;
            customer.CompanyName = companyName;
            return customer;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                // Equal values, including two nulls, skip the whole block, so reassigning the same
                // key raises no notifications and writes nothing.
                if (_CustomerID != value)
                {
                    // The changing notification must come before the field is written so the
                    // change tracker can still see the old value; swapping it with the assignment
                    // below would lose that value.
                    this.ReportPropertyChanging("CustomerID");
                    // With false, SetValidValue throws when value is null because the key is
                    // non-nullable; the field then keeps its old value, although the changing
                    // notification has already been raised.
                    _CustomerID = StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("CustomerID");
                }
            }
        }
        /// <summary>
        /// Written in this class only through the CustomerID setter, so each change is reported to
        /// the tracker.
        /// </summary>
        private global::System.String _CustomerID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                // There is no equality check here, so assigning the same company name still raises
                // both notifications.
                this.ReportPropertyChanging("CompanyName");
                // False marks the company name as required: a null value throws and leaves the
                // field unchanged.
                _CompanyName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CompanyName");
            }
        }
        private global::System.String _CompanyName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String ContactName
        {
            get
            {
                return _ContactName;
            }
            set
            {
                this.ReportPropertyChanging("ContactName");
                // True allows null, matching IsNullable=true; ContactTitle, Address, City, Region,
                // PostalCode, Country, Phone and Fax below follow the same pattern.
                _ContactName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ContactName");
            }
        }
        private global::System.String _ContactName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String ContactTitle
        {
            get
            {
                return _ContactTitle;
            }
            set
            {
                this.ReportPropertyChanging("ContactTitle");
                _ContactTitle = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ContactTitle");
            }
        }
        private global::System.String _ContactTitle;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Address
        {
            get
            {
                return _Address;
            }
            set
            {
                this.ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Address");
            }
        }
        private global::System.String _Address;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String City
        {
            get
            {
                return _City;
            }
            set
            {
                this.ReportPropertyChanging("City");
                _City = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("City");
            }
        }
        private global::System.String _City;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Region
        {
            get
            {
                return _Region;
            }
            set
            {
                this.ReportPropertyChanging("Region");
                _Region = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Region");
            }
        }
        private global::System.String _Region;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String PostalCode
        {
            get
            {
                return _PostalCode;
            }
            set
            {
                this.ReportPropertyChanging("PostalCode");
                // The postal code is kept as a string, so codes with letters or leading zeros are
                // stored as given.
                _PostalCode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("PostalCode");
            }
        }
        private global::System.String _PostalCode;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                this.ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Country");
            }
        }
        private global::System.String _Country;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                this.ReportPropertyChanging("Phone");
                // Phone and Fax accept any string; no format is checked here.
                _Phone = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Phone");
            }
        }
        private global::System.String _Phone;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Fax
        {
            get
            {
                return _Fax;
            }
            set
            {
                this.ReportPropertyChanging("Fax");
                _Fax = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Fax");
            }
        }
        private global::System.String _Fax;

        #endregion

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP serialization, while
        /// DataMember keeps it in data-contract serialization, where IsReference=true on the class
        /// lets the customer-to-order references be written without looping.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorthwindModel", "FK_Orders_Customers", "Orders")]
        public EntityCollection<global::RIA.Web.Models.Order> Orders
        {
            get
            {
                // The collection is held by the RelationshipManager under the FK_Orders_Customers
                // relationship with Orders as the target role, not in a field.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::RIA.Web.Models.Order>("NorthwindModel.FK_Orders_Customers", "Orders");
            }
            set
            {
                // A null assignment is ignored; a non-null collection is passed to
                // InitializeRelatedCollection, which is how a deserialized collection is attached
                // to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::RIA.Web.Models.Order>("NorthwindModel.FK_Orders_Customers", "Orders", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorthwindModel", "CustomerCustomerDemo", "CustomerDemographics")]
        public EntityCollection<global::RIA.Web.Models.CustomerDemographic> CustomerDemographics
        {
            get
            {
                // Same arrangement as Orders, using the CustomerCustomerDemo relationship with
                // CustomerDemographics as the target role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::RIA.Web.Models.CustomerDemographic>("NorthwindModel.CustomerCustomerDemo", "CustomerDemographics");
            }
            set
            {
                // As with Orders, null is skipped instead of clearing the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::RIA.Web.Models.CustomerDemographic>("NorthwindModel.CustomerCustomerDemo", "CustomerDemographics", value);
                }
            }
        }

        // member class to specify Metadata such as Display attributes
        internal sealed class CustomerMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private CustomerMetadata()
            {
            }

            /// <summary>
            /// Names and types here must match the Customer properties for attributes placed on
            /// them to apply to the entity; none of these carries an attribute yet.
            /// </summary>
            public String Address { get ; set ; }

            public String City { get ; set ; }

            public String CompanyName { get ; set ; }

            public String ContactName { get ; set ; }

            public String ContactTitle { get ; set ; }

            public String Country { get ; set ; }

            /// <summary>
            /// Navigation collections are mirrored too, so attributes for CustomerDemographics and
            /// Orders can be declared here alongside the scalar properties.
            /// </summary>
            public EntityCollection<CustomerDemographic> CustomerDemographics { get ; set ; }

            public String CustomerID { get ; set ; }

            public String Fax { get ; set ; }

            public EntityCollection<Order> Orders { get ; set ; }

            public String Phone { get ; set ; }

            public String PostalCode { get ; set ; }

            public String Region { get ; set ; }
        }
    }
}
