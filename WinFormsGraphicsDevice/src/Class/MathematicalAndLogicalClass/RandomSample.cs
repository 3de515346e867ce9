/*
 * Picks at most MaxNumber distinct items from a list in pseudo-random order. getSample wraps
 * getSampleFixed; if anything throws, it reports the error through ErrorManagement and returns the
 * input list.
 */
using WinFormsGraphicsDevice.Class.Error_Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{
    public class RandomSample
    {
        public static List<T> getSample<T>(List<T> lista, int MaxNumber)
        {
            try
            {
                return getSampleFixed(lista, MaxNumber);
            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), err);
            }
            return lista;
        }

        public static List<T> getSampleFixed<T>(List<T> lista, int MaxNumber)
        {
            try
            {
                // Distinct uses the items' default equality, so duplicates never count toward
                // MaxNumber.
                lista = lista.Distinct().ToList();
                if (lista.Count <= MaxNumber)
                    return lista;
                else
                {
                    // Seeding with the count makes the pick repeatable: the same list in the same
                    // order always yields the same sample.
                    Random r = new Random(lista.Count);
                    // Each item gets a random key, the list is sorted by that key and the first
                    // MaxNumber are kept. A negative MaxNumber yields an empty list.
                    return lista.Select(x => new { x = x, random = r.NextDouble() })
                        .OrderBy(x => x.random).Take(MaxNumber).Select(x => x.x).ToList();
                }
            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), err);
            }
            return lista;
        }
    }
}
