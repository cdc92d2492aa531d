/*
 * Holds read and write rights for three roles as bit flags. They are parsed from a short letter
 * string and written back to one, where an uppercase letter grants write and a lowercase letter
 * grants read. Every read getter also answers true when the matching write flag is set, so write
 * implies read. EvalRuntimeRights combines an object's rights with a caller's mask to decide
 * whether the object may be used at runtime.
 */
namespace ObdeNia
{
    public class AccessRights
    {
        /// <summary>
        /// Starts with no flags set, so an empty access string gives an object whose getters are
        /// all false and whose ToAccessString is empty.
        /// </summary>
        private AccessRightsEnum access = 0;

        public static AccessRights FromAccessString(string accessString)
        {
            AccessRights ar = new AccessRights();
            // Each of the six letters is tested separately and OR-ed in, so a string such as "Pp"
            // sets both project flags.
            if (ToolFunc.StringContains(accessString, "P")) ar.access |= AccessRightsEnum.ProjectantWrite;
            if (ToolFunc.StringContains(accessString, "p")) ar.access |= AccessRightsEnum.ProjectantRead;
            if (ToolFunc.StringContains(accessString, "U")) ar.access |= AccessRightsEnum.UserWrite;
            if (ToolFunc.StringContains(accessString, "u")) ar.access |= AccessRightsEnum.UserRead;
            if (ToolFunc.StringContains(accessString, "S")) ar.access |= AccessRightsEnum.ServiceWrite;
            if (ToolFunc.StringContains(accessString, "s")) ar.access |= AccessRightsEnum.ServiceRead;
            return ar;
        }

        public string ToAccessString()
        {
            // Writes at most one letter per role, and the write letter wins: flags from "Pp"
            // serialize as "P". Parsing "P" again gives the same getter results, because read is
            // derived from write.
            return
                (this.ProjectantWrite ? "P" : (this.ProjectantRead ? "p" : "")) +
                (this.UserWrite ? "U" : (this.UserRead ? "u" : "")) +
                (this.ServiceWrite ? "S" : (this.ServiceRead ? "s" : ""));
        }

        public bool ProjectantWrite
        {
            get
            {
                return (this.access & AccessRightsEnum.ProjectantWrite) == AccessRightsEnum.ProjectantWrite;
            }

            // Only this right has a setter; the other flags can be set only through
            // FromAccessString.
            set
            {
                if (value) this.access |= AccessRightsEnum.ProjectantWrite;
                else this.access &= ~AccessRightsEnum.ProjectantWrite;
            }
        }

        public bool ProjectantRead
        {
            get
            {
                return
                    ((this.access & AccessRightsEnum.ProjectantRead) == AccessRightsEnum.ProjectantRead) ||
                    ((this.access & AccessRightsEnum.ProjectantWrite) == AccessRightsEnum.ProjectantWrite);
            }
        }

        public bool UserWrite
        {
            get
            {
                return (this.access & AccessRightsEnum.UserWrite) == AccessRightsEnum.UserWrite;
            }
        }

        public bool UserRead
        {
            get
            {
                return
                    ((this.access & AccessRightsEnum.UserRead) == AccessRightsEnum.UserRead) ||
                    ((this.access & AccessRightsEnum.UserWrite) == AccessRightsEnum.UserWrite);
            }
        }

        public bool ServiceWrite
        {
            get
            {
                return (this.access & AccessRightsEnum.ServiceWrite) == AccessRightsEnum.ServiceWrite;
            }
        }

        public bool ServiceRead
        {
            get
            {
                return
                    ((this.access & AccessRightsEnum.ServiceRead) == AccessRightsEnum.ServiceRead) ||
                    ((this.access & AccessRightsEnum.ServiceWrite) == AccessRightsEnum.ServiceWrite);
            }
        }

        public bool RuntimeAccessible
        {
            get
            {
                // Projectant rights alone never make an object runtime accessible; only user or
                // service rights count.
                return this.UserRead || this.UserWrite || this.ServiceRead || this.ServiceWrite;
            }
        }

        /// <summary>
        /// Vrací True, pokud maska oprávnění rightMask dává oprávnění k použití objektu definovaného rightObject.
        /// </summary>
        /// <param name="rightObject">Definice oprávnění k použití objektu z hlediska projektu</param>
        /// <param name="rightMask">Definice oprávnění k použití objektu z hlediska uživatele</param>
        public static bool EvalRuntimeRights(AccessRights rightObject, AccessRights rightMask)
        {
            // Read through user rights is granted only when the mask holds no write right at all.
            // For example, object "U" with mask "u" passes here. Object "u" with mask "S" fails
            // all four tests, so the method returns false.
            bool coR = rightObject.UserRead && (rightMask.UserRead || rightMask.ServiceRead) && (!rightMask.UserWrite) && (!rightMask.ServiceWrite);
            bool coW = rightObject.UserWrite && (rightMask.UserWrite || rightMask.ServiceWrite);

            // Service access also covers objects that grant only user rights: object "u" with mask
            // "s" passes through seR.
            bool seR = (rightObject.ServiceRead || rightObject.UserRead) && rightMask.ServiceRead && (!rightMask.ServiceWrite);
            bool seW = (rightObject.ServiceWrite || rightObject.UserWrite) && rightMask.ServiceWrite;

            return coR || coW || seR || seW;
        }


    }
}
