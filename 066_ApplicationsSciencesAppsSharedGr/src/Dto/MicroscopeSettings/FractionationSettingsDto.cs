/*
 * Fractionation setup: a type, an enabled flag, a fraction count and a DoseFractions list that
 * stays null unless assigned.
 */
using System;
using System.Collections.Generic;
using JalsaFen.VallaRex.Interfaces;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class FractionationSettingsDto
    {
        public FractionationType Type { get; set; }

        public bool Enabled { get; set; }

        public int NumberOfFractions { get; set; }

        public List<DoseFractionDto> DoseFractions { get; set; }
    }
}
