/*
 * Adapts a table with one input and two outputs, X and Y, from the object model to the SAL ITable
 * interface. Each method casts the base class's resolved object to IParameterTable1D2D and
 * forwards the call, moving the index to the object model's position. COM failures become
 * SALException.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Common.Quantities.DimensionDescriptors;
using RENDARIO = Common;
using SAL = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{

  public class ObjectModelTable1D2D : ObjectModelObject, ITable, IIsAvailable
  {

    #region constructors

    public ObjectModelTable1D2D(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    #endregion

    #region public methods

    /// <summary>
    /// Returns the input and both outputs stored at index through out parameters.
    /// </summary>
    public void GetEntry(out Double inputValue, out Double valueX, out Double valueY, Int32 index)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D2D)OMObject;
        item.GetEntry(index, out inputValue, out valueX, out valueY);
      }
      catch (COMException ex)
      {
        throw new SALException("Could not get table entry at index '" + index + "'." + ex);
      }
    }

    /// <summary>
    /// Fills separate minimum and maximum bounds for X and for Y.
    /// </summary>
    public void GetLimits(out Double outputValueXMin, out Double outputValueXMax, out Double outputValueYMin, out Double outputValueYMax)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D2D)OMObject;
        item.GetLimits(out outputValueXMin, out outputValueXMax, out outputValueYMin, out outputValueYMax);
      }
      catch (COMException e)
      {
        throw new SALException("Cannot GetLimits OM item: " + this.ObjectName + " due to the following exception: " + e.Message, e);
      }
    }

    /// <summary>
    /// Writes both outputs at index in one call.
    /// </summary>
    public void SetOutputValue(Int32 index, Double valueX, Double valueY)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D2D)OMObject;
        item.SetOutputValue(index, valueX, valueY);
      }
      catch (COMException ex)
      {
        throw new SALException("Could not set output value at index '" + index + "'." + ex);
      }
    }

    /// <summary>
    /// Size comes back through an out parameter; on a COM failure the message includes the object
    /// name.
    /// </summary>
    public void GetSize(out Int32 size)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D2D)OMObject;
        item.GetSize(out size);
      }
      catch (COMException e)
      {
        throw new SALException("Cannot GetSize OM item: " + this.ObjectName + " due to the following exception: " + e.Message, e);
      }
    }

    #endregion
  }
}
