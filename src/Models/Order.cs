/*
 * Two key-only entity classes for the NorthwindModel entities Order and CustomerDemographic; they
 * supply the end types of the relationship attributes in NorthwindEntities. Every setter follows
 * one pattern: return early on an equal value, report the change as starting, store the value
 * through StructuralObject.SetValidValue, then report it as done. That way Entity Framework's
 * change tracking sees each real change and no spurious ones.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RIA.Web.Models
{
    // The types of Customer's navigation properties, with their keys only.
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="NorthwindModel", Name="Order")]
    public class Order : EntityObject
    {
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 OrderID
        {
            get
            {
                return _OrderID;
            }
            set
            {
                if (_OrderID != value)
                {
                    this.ReportPropertyChanging("OrderID");
                    // For a non-nullable Int32, SetValidValue hands the value back unchanged.
                    _OrderID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OrderID");
                }
            }
        }
        private global::System.Int32 _OrderID;
    }

    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="NorthwindModel", Name="CustomerDemographic")]
    public class CustomerDemographic : EntityObject
    {
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String CustomerTypeID
        {
            get
            {
                return _CustomerTypeID;
            }
            set
            {
                if (_CustomerTypeID != value)
                {
                    this.ReportPropertyChanging("CustomerTypeID");
                    // Because the second argument is false, a null ID throws ConstraintException
                    // instead of being stored.
                    _CustomerTypeID = StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("CustomerTypeID");
                }
            }
        }
        private global::System.String _CustomerTypeID;
    }
}
