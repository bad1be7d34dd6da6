/*
 * Holds one user's record: code, password, full name, type, status, and who created and last
 * updated it and when; controllers read it back from the UserSession session entry.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ElnoFen.Models.Sys
{
    public class SysUserModels : BaseModels
    {

        public string userCode { get; set; }
        public string userPassword { get; set; }
        public string fullName { get; set; }
        public string userType { get; set; }
        public string userStatus { get; set; }
        public DateTime createdDate { get; set; }
        public string createdBy { get; set; }
        public DateTime updatedDate { get; set; }
        public string updatedBy { get; set; }
    }
}
