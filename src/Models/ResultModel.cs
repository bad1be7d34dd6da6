/*
 * Holds an ID and a GPA as strings, both required by validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ElnoFen.Models
{
    public class ResultModel
    {
        [Required]
        public String ID { get; set; }
        [Required]
        public String GPA { get; set; }
    }
}
