/*
 * The Supplier entity of NorthwindModel, keyed by SupplierID and with a non-nullable CompanyName.
 * Both setters wrap the store of the value in change reports to Entity Framework's tracking.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RIA.Web.Models
{
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="NorthwindModel", Name="Supplier")]
    public class Supplier : EntityObject
    {
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 SupplierID
        {
            get
            {
                return _SupplierID;
            }
            set
            {
                // An equal key raises no notification, so assigning 0 to a new Supplier leaves it
                // silent.
                if (_SupplierID != value)
                {
                    this.ReportPropertyChanging("SupplierID");
                    _SupplierID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("SupplierID");
                }
            }
        }
        private global::System.Int32 _SupplierID;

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
                // Unlike the key, the company name reports a change on every assignment, even of
                // the same value. A null value throws ConstraintException from SetValidValue,
                // while a name never assigned stays null.
                this.ReportPropertyChanging("CompanyName");
                _CompanyName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CompanyName");
            }
        }
        private global::System.String _CompanyName;
    }
}
