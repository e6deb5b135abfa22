/*
 * Grade level values for courses. Grades 1 to 13 carry Display names such as "01". Grades 1 to 9
 * also attach a single-digit form through AdditionalAllowedValues.
 */
using System.ComponentModel.DataAnnotations;

namespace Shared.Resource.Validation.Enums
{
    /// <summary>
    /// https://www.imsglobal.org/oneroster-v11-final-csv-tables#tabl-course
    /// </summary>
    public enum RefGradeLevel
    {
        IT,
        PR,
        PK,
        TK,
        KG,

        /// <summary>
        /// For One, Display gives "01" and AdditionalAllowedValues attaches "1", so both spellings
        /// are tied to this member.
        /// </summary>
        [Display(Name = "01")]
        [AdditionalAllowedValues(Values ="1")]
        One,

        [Display(Name = "02")]
        [AdditionalAllowedValues(Values = "2")]
        Two,

        [Display(Name = "03")]
        [AdditionalAllowedValues(Values = "3")]
        Three,

        [Display(Name = "04")]
        [AdditionalAllowedValues(Values = "4")]
        Four,

        [Display(Name = "05")]
        [AdditionalAllowedValues(Values = "5")]
        Five,

        [Display(Name = "06")]
        [AdditionalAllowedValues(Values = "6")]
        Six,

        [Display(Name = "07")]
        [AdditionalAllowedValues(Values = "7")]
        Seven,

        [Display(Name = "08")]
        [AdditionalAllowedValues(Values = "8")]
        Eight,

        [Display(Name = "09")]
        [AdditionalAllowedValues(Values = "9")]
        Nine,

        /// <summary>
        /// From Ten on, only a Display name is set; two digits have no shorter form.
        /// </summary>
        [Display(Name = "10")]
        Ten,

        [Display(Name = "11")]
        Eleven,

        [Display(Name = "12")]
        Tweleve,

        [Display(Name = "13")]
        Thirteen,
        /// <summary>
        /// Members after Thirteen have no Display attribute, so their only text is the member name,
        /// such as PS or postGraduate.
        /// </summary>
        PS,
        UG,
        other,
        PS1,
        PS2,
        PS3,
        PS4,
        undergraduate,
        graduate,
        postGraduate,
        alumni,
        adultEducation
    }
}
