using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;


#pragma warning disable 1591

namespace Telbezo.Obnotro.Elverio.Service {

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    [XmlInclude(typeof(RelatedDocumentMetadata))]
    [XmlInclude(typeof(AdminDocumentMetadata))]
    [XmlInclude(typeof(DocumentMetaInformation))]
    public class DocumentMetadata
    {
        private MedicalEmployee authorField;

        private string availabilityStatusField;

        private GenCode classCodeField;

        private string commentsField;

        private GenCode[] confidentialityCodesField;

        private DateTime? creationTimeField;

        private bool creationTimeFieldSpecified;

        private string departmentField;

        private string documentAvailablityField;

        private bool dynamicDocumentField;

        private bool dynamicDocumentFieldSpecified;

        private string entryUUIDField;

        private GenCode[] eventCodesField;

        private ExtraMetadata[] extraMetadataField;

        private GenCode formatCodeField;

        private string hashField;

        private GenCode healthcareFacilityTypeCodeField;

        private string homeCommunityIDField;

        private Institution institutionField;

        private Receiver[] intendedRecipientsField;

        private string languageCodeField;

        private MedicalEmployee legalAuthenticatorField;

        private string logicalIDField;

        private string mimeTypeField;

        private PatientInfo patientInfoField;

        private GenCode practiceSettingCodeField;

        private ReferenceID[] referenceIdListField;

        private string repositoryIDField;

        private DateTime? serviceStartTimeField;

        private bool serviceStartTimeFieldSpecified;

        private DateTime? serviceStopTimeField;

        private bool serviceStopTimeFieldSpecified;

        private long sizeField;

        private bool sizeFieldSpecified;

        private string sourceDocumentIDField;

        private string subDepartmentField;

        private string titleField;

        private GenCode typeCodeField;

        private string uniqueIDField;

        private int versionField;

        private bool versionFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public MedicalEmployee author
        {
            get => authorField;
            set => authorField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string availabilityStatus
        {
            get => availabilityStatusField;
            set => availabilityStatusField = value;
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public GenCode classCode
        {
            get => classCodeField;
            set => classCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string comments
        {
            get => commentsField;
            set => commentsField = value;
        }

        [XmlElement("confidentialityCodes", IsNullable = true, Order = 4)]
        public GenCode[] confidentialityCodes
        {
            get => confidentialityCodesField;
            set => confidentialityCodesField = value;
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public System.DateTime? creationTime
        {
            get => creationTimeField;
            set => creationTimeField = value;
        }

        [XmlIgnore]
        public bool creationTimeSpecified
        {
            get => creationTimeFieldSpecified;
            set => creationTimeFieldSpecified = value;
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string department
        {
            get => departmentField;
            set => departmentField = value;
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public string documentAvailablity
        {
            get => documentAvailablityField;
            set => documentAvailablityField = value;
        }

        [XmlElement(Order = 8)]
        public bool dynamicDocument
        {
            get => dynamicDocumentField;
            set => dynamicDocumentField = value;
        }

        [XmlIgnore]
        public bool dynamicDocumentSpecified
        {
            get => dynamicDocumentFieldSpecified;
            set => dynamicDocumentFieldSpecified = value;
        }

        [XmlElement(IsNullable = true, Order = 9)]
        public string entryUUID
        {
            get => entryUUIDField;
            set => entryUUIDField = value;
        }

        [XmlElement("eventCodes", IsNullable = true, Order = 10)]
        public GenCode[] eventCodes
        {
            get => eventCodesField;
            set => eventCodesField = value;
        }

        [XmlElement("extraMetadata", IsNullable = true, Order = 11)]
        public ExtraMetadata[] extraMetadata
        {
            get => extraMetadataField;
            set => extraMetadataField = value;
        }

        [XmlElement(IsNullable = true, Order = 12)]
        public GenCode formatCode
        {
            get => formatCodeField;
            set => formatCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 13)]
        public string hash
        {
            get => hashField;
            set => hashField = value;
        }

        [XmlElement(IsNullable = true, Order = 14)]
        public GenCode healthcareFacilityTypeCode
        {
            get => healthcareFacilityTypeCodeField;
            set => healthcareFacilityTypeCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 15)]
        public string homeCommunityID
        {
            get => homeCommunityIDField;
            set => homeCommunityIDField = value;
        }

        [XmlElement(IsNullable = true, Order = 16)]
        public Institution institution
        {
            get => institutionField;
            set => institutionField = value;
        }

        [XmlElement("intendedRecipients", IsNullable = true, Order = 17)]
        public Receiver[] intendedRecipients
        {
            get => intendedRecipientsField;
            set => intendedRecipientsField = value;
        }

        [XmlElement(IsNullable = true, Order = 18)]
        public string languageCode
        {
            get => languageCodeField;
            set => languageCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 19)]
        public MedicalEmployee legalAuthenticator
        {
            get => legalAuthenticatorField;
            set => legalAuthenticatorField = value;
        }

        [XmlElement(IsNullable = true, Order = 20)]
        public string logicalID
        {
            get => logicalIDField;
            set => logicalIDField = value;
        }

        [XmlElement(IsNullable = true, Order = 21)]
        public string mimeType
        {
            get => mimeTypeField;
            set => mimeTypeField = value;
        }

        [XmlElement(IsNullable = true, Order = 22)]
        public PatientInfo patientInfo
        {
            get => patientInfoField;
            set => patientInfoField = value;
        }

        [XmlElement(IsNullable = true, Order = 23)]
        public GenCode practiceSettingCode
        {
            get => practiceSettingCodeField;
            set => practiceSettingCodeField = value;
        }

        [XmlElement("referenceIdList", IsNullable = true, Order = 24)]
        public ReferenceID[] referenceIdList
        {
            get => referenceIdListField;
            set => referenceIdListField = value;
        }

        [XmlElement(IsNullable = true, Order = 25)]
        public string repositoryID
        {
            get => repositoryIDField;
            set => repositoryIDField = value;
        }

        [XmlElement(IsNullable = true, Order = 26)]
        public System.DateTime? serviceStartTime
        {
            get => serviceStartTimeField;
            set => serviceStartTimeField = value;
        }

        [XmlIgnore]
        public bool serviceStartTimeSpecified
        {
            get => serviceStartTimeFieldSpecified;
            set => serviceStartTimeFieldSpecified = value;
        }

        [XmlElement(IsNullable = true, Order = 27)]
        public System.DateTime? serviceStopTime
        {
            get => serviceStopTimeField;
            set => serviceStopTimeField = value;
        }

        [XmlIgnore]
        public bool serviceStopTimeSpecified
        {
            get => serviceStopTimeFieldSpecified;
            set => serviceStopTimeFieldSpecified = value;
        }

        [XmlElement(Order = 28)]
        public long size
        {
            get => sizeField;
            set => sizeField = value;
        }

        [XmlIgnore]
        public bool sizeSpecified
        {
            get => sizeFieldSpecified;
            set => sizeFieldSpecified = value;
        }

        [XmlElement(IsNullable = true, Order = 29)]
        public string sourceDocumentID
        {
            get => sourceDocumentIDField;
            set => sourceDocumentIDField = value;
        }

        [XmlElement(IsNullable = true, Order = 30)]
        public string subDepartment
        {
            get => subDepartmentField;
            set => subDepartmentField = value;
        }

        [XmlElement(IsNullable = true, Order = 31)]
        public string title
        {
            get => titleField;
            set => titleField = value;
        }

        [XmlElement(IsNullable = true, Order = 32)]
        public GenCode typeCode
        {
            get => typeCodeField;
            set => typeCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 33)]
        public string uniqueID
        {
            get => uniqueIDField;
            set => uniqueIDField = value;
        }

        [XmlElement(Order = 34)]
        public int version
        {
            get => versionField;
            set => versionField = value;
        }

        [XmlIgnore]
        public bool versionSpecified
        {
            get => versionFieldSpecified;
            set => versionFieldSpecified = value;
        }

        public bool ShouldSerializeauthor()
        {
            return authorField != null;
        }

        public bool ShouldSerializeavailabilityStatus()
        {
            return availabilityStatusField != null;
        }

        public bool ShouldSerializeclassCode()
        {
            return classCodeField != null;
        }

        public bool ShouldSerializecomments()
        {
            return commentsField != null;
        }

        public bool ShouldSerializeconfidentialityCodes()
        {
            return confidentialityCodesField != null;
        }

        public bool ShouldSerializecreationTime()
        {
            return creationTimeField != null;
        }

        public bool ShouldSerializedepartment()
        {
            return departmentField != null;
        }

        public bool ShouldSerializedocumentAvailablity()
        {
            return documentAvailablityField != null;
        }

        public bool ShouldSerializeentryUUID()
        {
            return entryUUIDField != null;
        }

        public bool ShouldSerializeeventCodes()
        {
            return eventCodesField != null;
        }

        public bool ShouldSerializeextraMetadata()
        {
            return extraMetadataField != null;
        }

        public bool ShouldSerializeformatCode()
        {
            return formatCodeField != null;
        }

        public bool ShouldSerializehash()
        {
            return hashField != null;
        }

        public bool ShouldSerializehealthcareFacilityTypeCode()
        {
            return healthcareFacilityTypeCodeField != null;
        }

        public bool ShouldSerializehomeCommunityID()
        {
            return homeCommunityIDField != null;
        }

        public bool ShouldSerializeinstitution()
        {
            return institutionField != null;
        }

        public bool ShouldSerializeintendedRecipients()
        {
            return intendedRecipientsField != null;
        }

        public bool ShouldSerializelanguageCode()
        {
            return languageCodeField != null;
        }

        public bool ShouldSerializelegalAuthenticator()
        {
            return legalAuthenticatorField != null;
        }

        public bool ShouldSerializelogicalID()
        {
            return logicalIDField != null;
        }

        public bool ShouldSerializemimeType()
        {
            return mimeTypeField != null;
        }

        public bool ShouldSerializepatientInfo()
        {
            return patientInfoField != null;
        }

        public bool ShouldSerializepracticeSettingCode()
        {
            return practiceSettingCodeField != null;
        }

        public bool ShouldSerializereferenceIdList()
        {
            return referenceIdListField != null;
        }

        public bool ShouldSerializerepositoryID()
        {
            return repositoryIDField != null;
        }

        public bool ShouldSerializeserviceStartTime()
        {
            return serviceStartTimeField != null;
        }

        public bool ShouldSerializeserviceStopTime()
        {
            return serviceStopTimeField != null;
        }

        public bool ShouldSerializesourceDocumentID()
        {
            return sourceDocumentIDField != null;
        }

        public bool ShouldSerializesubDepartment()
        {
            return subDepartmentField != null;
        }

        public bool ShouldSerializetitle()
        {
            return titleField != null;
        }

        public bool ShouldSerializetypeCode()
        {
            return typeCodeField != null;
        }

        public bool ShouldSerializeuniqueID()
        {
            return uniqueIDField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class MedicalEmployee
    {
        private string firstNameField;

        private ID identifierField;

        private string lastNameField;

        private string prefixField;

        private string[] rolesField;

        private string[] secondAndFurtherNamesField;

        private string[] specialityField;

        private string suffixField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string firstName
        {
            get => firstNameField;
            set => firstNameField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public ID identifier
        {
            get => identifierField;
            set => identifierField = value;
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string lastName
        {
            get => lastNameField;
            set => lastNameField = value;
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string prefix
        {
            get => prefixField;
            set => prefixField = value;
        }

        [XmlElement("roles", IsNullable = true, Order = 4)]
        public string[] roles
        {
            get => rolesField;
            set => rolesField = value;
        }

        [XmlElement("secondAndFurtherNames", IsNullable = true, Order = 5)]
        public string[] secondAndFurtherNames
        {
            get => secondAndFurtherNamesField;
            set => secondAndFurtherNamesField = value;
        }

        [XmlElement("speciality", IsNullable = true, Order = 6)]
        public string[] speciality
        {
            get => specialityField;
            set => specialityField = value;
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public string suffix
        {
            get => suffixField;
            set => suffixField = value;
        }

        public bool ShouldSerializefirstName()
        {
            return firstNameField != null;
        }

        public bool ShouldSerializeidentifier()
        {
            return identifierField != null;
        }

        public bool ShouldSerializelastName()
        {
            return lastNameField != null;
        }

        public bool ShouldSerializeprefix()
        {
            return prefixField != null;
        }

        public bool ShouldSerializeroles()
        {
            return rolesField != null;
        }

        public bool ShouldSerializesecondAndFurtherNames()
        {
            return secondAndFurtherNamesField != null;
        }

        public bool ShouldSerializespeciality()
        {
            return specialityField != null;
        }

        public bool ShouldSerializesuffix()
        {
            return suffixField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class ID
    {
        private string extensionField;

        private string oidField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string extension
        {
            get => extensionField;
            set => extensionField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string oid
        {
            get => oidField;
            set => oidField = value;
        }

        public bool ShouldSerializeextension()
        {
            return extensionField != null;
        }

        public bool ShouldSerializeoid()
        {
            return oidField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class Sender
    {
        private HPDIdentifier individualField;

        private HPDIdentifier organisationField;

        [XmlElement(IsNullable = true, Order = 0)]
        public HPDIdentifier individual
        {
            get => individualField;
            set => individualField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public HPDIdentifier organisation
        {
            get => organisationField;
            set => organisationField = value;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class HPDIdentifier
    {
        private string idField;

        private string idTypeField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string id
        {
            get => idField;
            set => idField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string idType
        {
            get => idTypeField;
            set => idTypeField = value;
        }

        public bool ShouldSerializeid()
        {
            return idField != null;
        }

        public bool ShouldSerializeidType()
        {
            return idTypeField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class SubmissionInfo
    {
        private MedicalEmployee authorField;

        private string commentField;

        private GenCode contentTypeCodeField;

        private Institution institutionField;

        private Sender senderField;

        private string titleField;

        [XmlElement(IsNullable = true, Order = 0)]
        public MedicalEmployee author
        {
            get => authorField;
            set => authorField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string comment
        {
            get => commentField;
            set => commentField = value;
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public GenCode contentTypeCode
        {
            get => contentTypeCodeField;
            set => contentTypeCodeField = value;
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public Institution institution
        {
            get => institutionField;
            set => institutionField = value;
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public Sender sender
        {
            get => senderField;
            set => senderField = value;
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string title
        {
            get => titleField;
            set => titleField = value;
        }


        public bool ShouldSerializeauthor()
        {
            return authorField != null;
        }

        public bool ShouldSerializecomment()
        {
            return commentField != null;
        }

        public bool ShouldSerializecontentTypeCode()
        {
            return contentTypeCodeField != null;
        }

        public bool ShouldSerializeinstitution()
        {
            return institutionField != null;
        }

        public bool ShouldSerializetitle()
        {
            return titleField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    [XmlInclude(typeof(ExtendedGenCode))]
    public class GenCode
    {
        private string codingSchemeField;

        private string displayNameField;

        private string valueField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string codingScheme
        {
            get => codingSchemeField;
            set => codingSchemeField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string displayName
        {
            get => displayNameField;
            set => displayNameField = value;
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string value
        {
            get => valueField;
            set => valueField = value;
        }

        public bool ShouldSerializecodingScheme()
        {
            return codingSchemeField != null;
        }

        public bool ShouldSerializedisplayName()
        {
            return displayNameField != null;
        }

        public bool ShouldSerializevalue()
        {
            return valueField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class ExtendedGenCode : GenCode
    {
        private string codeSystemNameField;

        private string codeSystemOidField;

        private NameValueBean[] customFieldValuesField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string codeSystemName
        {
            get => codeSystemNameField;
            set => codeSystemNameField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string codeSystemOid
        {
            get => codeSystemOidField;
            set => codeSystemOidField = value;
        }

        [XmlElement("customFieldValues", IsNullable = true, Order = 2)]
        public NameValueBean[] customFieldValues
        {
            get => customFieldValuesField;
            set => customFieldValuesField = value;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class NameValueBean
    {
        private string nameField;

        private string valueField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string name
        {
            get => nameField;
            set => nameField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string value
        {
            get => valueField;
            set => valueField = value;
        }
    }


    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://interfaces.sense.at/xsd")]
    public class Institution
    {
        private string nameField;

        private string oidField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string name
        {
            get => nameField;
            set => nameField = value;
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string oid
        {
            get => oidField;
            set => oidField = value;
        }

        public bool ShouldSerializename()
        {
            return nameField != null;
        }

        public bool ShouldSerializeoid()
        {
            return oidField != null;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://convert.interfaces.sense.at/xsd")]
    [XmlInclude(typeof(ConvertToCDALevel1))]
    [XmlInclude(typeof(ConvertToPDF))]
    [XmlInclude(typeof(ConvertXMLToCDAL2))]
    public abstract class ConvertMethod {
    }
}

#pragma warning restore 1591
