// The files name the quantities library's QuantityDimensionCache as DimensionDescriptors.QuantityDimensionCache.
global using DimensionDescriptors = Rendario.Common.Quantities.DimensionDescriptors;
