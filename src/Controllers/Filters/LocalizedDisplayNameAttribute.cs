/*
 * A display-name attribute that can take its text from a resource class instead of the literal
 * key.
 */
using System.ComponentModel;
using System.Reflection;

namespace ElnoFen.Controllers.Filters
{
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly PropertyInfo nameProperty;
        public LocalizedDisplayNameAttribute(string displayNameKey, System.Type resourceType = null)
            : base(displayNameKey)
        {
            if (resourceType != null)
            {
                // Looks up a public static property named by the key; if none exists, nameProperty
                // stays null and DisplayName falls back to the key itself.
                this.nameProperty = resourceType.GetProperty(base.DisplayName, BindingFlags.Static | BindingFlags.Public);
            }
        }

        public override string DisplayName
        {
            get
            {
                if (this.nameProperty == null)
                {
                    return base.DisplayName;
                }

                return (string)this.nameProperty.GetValue(this.nameProperty.DeclaringType, null);
            }
        }
    }
}
