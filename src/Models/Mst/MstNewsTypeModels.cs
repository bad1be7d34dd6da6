/*
 * A plain data holder for a news type: its code, name, status and audit stamps. Every property
 * simply reads and writes its private backing field without any checks, so nulls pass through
 * unchanged.
 */
namespace ElnoFen.Models.Mst
{
    public class MstNewsTypeModels
    {

        private string _newsTypeCode;
        private string _newsTypeName;
        /// <summary>
        /// typeStatus is free text; nothing here limits it to particular codes.
        /// </summary>
        private string _typeStatus;
        /// <summary>
        /// The created and updated dates are held as strings, so any date formatting or parsing
        /// happens outside this class.
        /// </summary>
        private string _createdDate;
        private string _createdBy;
        private string _updatedDate;
        private string _updatedBy;

        public string newsTypeCode
        {
            get { return this._newsTypeCode; }
            set { this._newsTypeCode = value; }
        }

        public string newsTypeName
        {
            get { return this._newsTypeName; }
            set { this._newsTypeName = value; }
        }

        public string typeStatus
        {
            get { return this._typeStatus; }
            set { this._typeStatus = value; }
        }

        public string createdDate
        {
            get { return this._createdDate; }
            set { this._createdDate = value; }
        }

        public string createdBy
        {
            get { return this._createdBy; }
            set { this._createdBy = value; }
        }

        public string updatedDate
        {
            get { return this._updatedDate; }
            set { this._updatedDate = value; }
        }

        public string updatedBy
        {
            get { return this._updatedBy; }
            set { this._updatedBy = value; }
        }



    }
}
