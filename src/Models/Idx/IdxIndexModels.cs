/*
 * One index value row: its code, type code, sequence number, time, numeric value, status, and the
 * users who created and updated it.
 */
using System;

namespace ElnoFen.Models.Idx
{
    public class IdxIndexModels
    {
        public string indexCode { get; set; }
        public string indexTypeCode { get; set; }
        public int seqNo { get; set; }
        public DateTime indexTime { get; set; }
        public double indexField { get; set; }
        public string indexStatus { get; set; }
        public string createdBy { get; set; }
        public string updatedBy { get; set; }
    }
}
