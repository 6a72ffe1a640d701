using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RIA.Web.Models
{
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
                    _CustomerTypeID = StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("CustomerTypeID");
                }
            }
        }
        private global::System.String _CustomerTypeID;
    }
}
