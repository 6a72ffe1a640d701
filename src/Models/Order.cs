using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RIA.Web.Models
{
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
                    _OrderID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OrderID");
                }
            }
        }
        private global::System.Int32 _OrderID;
    }
}
