/*
 * Sample grid row showing column hints: a client-side renderer, a custom header and a fixed width.
 */
using System;
using Pridavex.VSA2.Commons.ExtJSHelpers;

namespace Pridavex.VSA2.Web.Controllers.Sample
{
    public class MyView2DTO
    {
        public String Name { get; set; }

        /// <summary>
        /// The JavaScript source is passed as text; a Status of 9 renders as bold WARNING, any
        /// other value as a dash.
        /// </summary>
        [Column(Renderer = @"
            function(v) {
                if (v == 9) return '<strong>WARNING</strong>';
                return '-';
            }
        ")]
        public Int32 Status { get; set; }

        [Column(Header = "@{Cat}")]
        public Boolean HasCat { get; set; }

        [Column(Width = 200)]
        public String TranslateMe { get; set; }
    }
}
