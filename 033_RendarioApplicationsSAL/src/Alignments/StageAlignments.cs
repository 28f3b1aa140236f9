/*
 * Meets the stage alignment contract without holding any data: both raw stage position properties
 * throw NotImplementedException when read, and the constructor keeps nothing from its arguments.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Alignments
{
    class StageAlignments : IStageAlignments
    {

        public Position CoarseStageRawPosition => throw new NotImplementedException();

        public Position FineStageRawPosition => throw new NotImplementedException();

        public StageAlignments(ISessionInformation sessionInfo, string objectName)
        {
        }
    }
}
