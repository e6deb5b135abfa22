/*
 * Fixed identifier strings in GUID format, grouped into service plan and SKU sets under one static
 * class; being const, they are copied into callers at compile time.
 */
namespace Shared.Resource
{
    /// <summary>
    /// Being static, the class can hold only static members and is never instantiated.
    /// </summary>
    public static class OfficeEduLicenses
    {
        /// <summary>
        /// Service plan identifiers, one per constant. As plain strings, an ordinary equality check
        /// compares exact text, so an upper-case or braced form of the same GUID would not match;
        /// parsing both sides to Guid compares them by value.
        /// </summary>
        public static class ServicePlans
        {
            public const string AADBASICEDU = "1d0f309f-fdf9-4b2a-9ae7-9c48b91f1426";
            public const string BPOSSTODO2 = "c87f142c-d1e9-4363-8630-aaea9c4d9ae5";
            public const string Deskless = "8c7d2df8-86f0-4902-b2ed-a0458298f3b3";
            public const string EducationAnalyticsP1 = "a9b86446-fa4e-498f-a92a-41b447e03337";
            public const string EXCHANGESSTANDARD = "9aaf7827-d63c-4b61-89c3-182f06f82e5c";
            public const string FLOWO365P2 = "76846ad7-7776-4c40-a281-a386362dd1b9";
            public const string INTUNEO365 = "882e1d05-acd1-4ccb-8708-6ee03664b117";
            public const string KAIZALAO365P2 = "54fc630f-5a40-48ee-8965-af0503c1386e";
            public const string MCOSTANDARD = "0feaeb32-d00e-4d66-bd5a-43b5b83db82c";
            public const string MICROSOFTSEARCH = "94065c59-bc8e-4e8b-89e5-5138d471eaff";
            public const string OFFICEFORMSPLAN2 = "9b5de886-f035-4ff2-b3d8-c9127bea3620";
            public const string OFFICEMOBILESUBSCRIPTION = "c63d4d19-e8cb-460e-b37c-4d6c34603745";
            public const string POWERAPPSO365P2 = "c68f8d98-5534-41c8-bf36-22fa496fa792";
            public const string PROJECTWORKMANAGEMENT = "b737dad2-2f6c-4c65-90e3-ca563267e8b9";
            public const string RMSSENTERPRISE = "bea4c11e-220a-4e6d-8eb8-8ea15d019f90";
            public const string SCHOOLDATASYNCP1 = "c33802dd-1b50-4b9a-8bb9-f13d2cdeadac";
            public const string SHAREPOINTSTANDARDEDU = "0a4983bb-d3e5-4a09-95d8-b2d0127b3df5";
            public const string SHAREPOINTWACEDU = "e03c7e47-402c-463c-ab25-949079bedb21";
            public const string STREAMO365E3 = "9e700747-8b1d-45e5-ab8d-ef187ceec156";
            public const string SWAY = "a23b959c-7ce8-4e57-9140-b90eb88a9e97";
            public const string TEAMS1 = "57ff2da0-773e-42df-b2af-ffb7a2317929";
            public const string WHITEBOARDPLAN1 = "b8afc642-032e-4de5-8c0a-507a7bba7e5d";
            public const string YAMMEREDU = "2078e8df-cff6-4290-98cb-5408261a760a";
        }

        /// <summary>
        /// SKU identifiers, held apart from the service plan set; the same text comparison rule
        /// applies to them.
        /// </summary>
        public static class SkuIds
        {
            public const string STANDARDWOFFPACKFACULTY = "94763226-9b3c-4e75-a931-5c89701abe66";
            public const string STANDARDWOFFPACKSTUDENT = "314c4481-f395-4525-be8b-2ec4bb1e9d91";
        }
    }
}
