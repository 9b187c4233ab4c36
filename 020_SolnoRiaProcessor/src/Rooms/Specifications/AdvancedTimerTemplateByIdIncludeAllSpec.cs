using System;
using System.Linq.Expressions;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Rooms.Specifications
{
    /// <summary>
    /// Gets advanced speech timer template by Id including all sub-entities
    /// </summary>
    public class AdvancedTimerTemplateByIdIncludeAllSpec : Specification<AdvancedSpeechTimerTemplate>
    {
        /// <summary>
        /// Both setting collections are eager-loaded so callers can edit them without a second
        /// query.
        /// </summary>
        public AdvancedTimerTemplateByIdIncludeAllSpec(Guid id) : base(template => template.Id == id)
        {
            AddInclude(template => template.DelegateSpeechTimerSettings);
            AddInclude(template => template.GroupSpeechTimerSettings);
        }
    }
}
