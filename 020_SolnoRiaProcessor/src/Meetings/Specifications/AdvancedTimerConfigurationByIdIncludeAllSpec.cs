/*
 * Builds a query specification for one advanced speech timer template by its Guid Id, with its
 * delegate and group speech timer settings requested as includes.
 */
using System;
using System.Linq.Expressions;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class AdvancedTimerConfigurationByIdIncludeAllSpec : Specification<AdvancedSpeechTimerTemplate>
    {
        public AdvancedTimerConfigurationByIdIncludeAllSpec(Guid id)
            : base(template => template.Id == id)
        {
            AddInclude(template => template.DelegateSpeechTimerSettings);
            AddInclude(template => template.GroupSpeechTimerSettings);
        }
    }
}
