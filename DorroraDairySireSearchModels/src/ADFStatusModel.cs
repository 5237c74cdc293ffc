/*
 * Holds a status string, message text and optional timestamp for each of three pipelines: data
 * update, active-list save and active-list removal, all as plain settable properties without
 * validation.
 */
namespace Dorrora.DairySireSearch.Models {
    using System;

    public class ADFStatusModel {
        public string DataUpdatePipelineStatus { get; set; }
        public string SaveActiveListPipelineStatus { get; set; }
        public string RemoveActiveListPipelineStatus { get; set; }
  
        public string DataUpdatePipelineMessage { get; set; }
        public string SaveActiveListPipelineMessage { get; set; }
        public string RemoveActiveListPipelineMessage { get; set; }
               
        /// <summary>
        /// The dates are nullable, so a pipeline with no recorded time can leave them unset.
        /// </summary>
        public DateTime? DataUpdatePipelineDate { get; set; }
        public DateTime? SaveActiveListPipelineDate { get; set; }
        public DateTime? RemoveActiveListPipelineDate { get; set; }
    }
}
