/*
 * Contract for comparing an architectural building with a photogrammetric one, with findings sent
 * to the output.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Validation.Core.Output;

namespace UI.Comparison
{
    public interface IComparer
    {
        void Compare(Building ArchBuilding, Building PhotoBuilding, IValidationOutput output);
    }
}
