/*
 * The Product entity of NorthwindModel, keyed by ProductID and with a non-nullable ProductName.
 * Both setters wrap the store of the value in change reports to Entity Framework's tracking.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RIA.Web.Models
{
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="NorthwindModel", Name="Product")]
    public class Product : EntityObject
    {
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 ProductID
        {
            get
            {
                return _ProductID;
            }
            set
            {
                // An equal key raises no notification, so assigning 0 to a new Product leaves it
                // silent.
                if (_ProductID != value)
                {
                    this.ReportPropertyChanging("ProductID");
                    _ProductID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ProductID");
                }
            }
        }
        private global::System.Int32 _ProductID;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String ProductName
        {
            get
            {
                return _ProductName;
            }
            set
            {
                // Unlike the key, the name reports a change on every assignment, even of the same
                // value. A null name throws ConstraintException from SetValidValue, while a name
                // never assigned stays null.
                this.ReportPropertyChanging("ProductName");
                _ProductName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ProductName");
            }
        }
        private global::System.String _ProductName;
    }
}
