/*
 * Instantiates TBuilder by reflection with the context and meeting id and returns its Build
 * result, falling back to an empty list.
 */
using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;

namespace SolnoRia.Processor.Processors.AuthorityLogic {
    public static class AuthorityBuilderHelper<TBuilder> where TBuilder : Builder {

        public static ICollection<Authority> Build(CoCoSEntities ctx, Int32 meetingId) {
            var builder = Activator.CreateInstance(typeof(TBuilder), ctx, meetingId) as Builder;
            return builder != null ? builder.Build() : new List<Authority>();
        }
    }
}
