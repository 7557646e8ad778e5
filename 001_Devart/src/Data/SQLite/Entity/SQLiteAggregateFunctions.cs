/*
 * Declares SQLite aggregate functions as static C# methods that LINQ to Entities queries can call:
 * avg, count, max, min, sum, total and group_concat. Each is overloaded per element type and
 * tagged with a DbFunction attribute that pairs the Devart.Data.SQLite namespace with a store
 * function name. When such a call sits inside a query, Entity Framework translates it through that
 * attribute and the body never runs. A body runs only on a direct C# call. It passes the call back
 * to the argument's query provider when the argument is an ObjectQuery of the method's result
 * type, and otherwise throws through the private helper at the end. No state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Devart.Data.SQLite;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Has no fields and no instance members, only public static overloads and one private static
  /// helper, so nothing needs to be constructed or initialised before a query uses it. Overloads
  /// are grouped by store name. Within a group, each value element type appears first in its plain
  /// form and then as its nullable twin, and both map to the same store name and result type.
  /// Reference element types (String and Byte[]) have a single overload because they are already
  /// nullable.
  /// </summary>
  public class SQLiteAggregateFunctions
  {
    /// <summary>
    /// Store function avg. The compiler picks among the overloads by the element type of the
    /// sequence expression. A query over a short column binds here, and one over a short? column
    /// binds to the next overload. Both produce the same avg call in the store and an Int16?
    /// result, whose nullability leaves room for a NULL coming back from the store.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int16? Avg(IEnumerable<Int16> arg)
    {
      // The as cast and the is test below check the same type, so source is never null inside the
      // branch that uses it. A null arg fails both checks. It therefore ends in
      // NotSupportedException rather than ArgumentNullException, and nothing is dereferenced on
      // the way.
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      // Only an argument whose runtime type is ObjectQuery<Int16?>, or a type derived from it,
      // takes the provider path. Any other enumerable, including an in-memory array or list, falls
      // through to the throw without being enumerated.
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      // Reached by every argument that fails the type test. The class also declares a method named
      // NotSupportedException, so this invocation binds to that private helper, and the throw
      // statement throws the fresh instance the helper returns. All overloads therefore share one
      // message.
      throw NotSupportedException();
    }
    /// <summary>
    /// Nullable twin of the overload above, with the same store name, result type and body. It is
    /// chosen when the argument's elements are Int16? rather than Int16.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int16? Avg(IEnumerable<Int16?> arg)
    {
      // MethodBase.GetCurrentMethod returns the overload that is currently running, so the
      // expression built below names this exact overload and, through it, this attribute's store
      // name. A body pasted into a new overload needs no edit to point at the right method. The
      // cast to MethodInfo is required because Expression.Call takes a MethodInfo, not a
      // MethodBase.
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      // Expression.Call with only a MethodInfo and one argument builds a static call of this
      // method, with the query itself wrapped as a constant argument. Provider.Execute<Int16?>
      // then runs that single-value expression against the query's own provider. Because the
      // method carries DbFunction, the provider turns the call into the store aggregate over the
      // query's rows instead of running this body again, and returns the one scalar it yields.
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      // On this path no command reaches the database. The exception surfaces at the call site
      // before anything is executed.
      throw NotSupportedException();
    }

    /// <summary>
    /// As in every avg overload, the result type is the element type made nullable, so here it is
    /// Int32?. That same Int32? type is both the query type tested and the type Execute is asked to
    /// produce.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int32? Avg(IEnumerable<Int32> arg)
    {
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    /// <summary>
    /// An Int32? sequence binds here. The body never enumerates arg or inspects its elements, so
    /// null elements play no part on the C# side. Any handling of them is left to the store
    /// function once the call is translated.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int32? Avg(IEnumerable<Int32?> arg)
    {
      // Each direct call does a fresh reflection lookup and builds a new expression tree. Nothing
      // is cached between calls, so repeated direct calls repeat that work.
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      // IQueryProvider.Execute runs immediately rather than returning a deferred query. A direct
      // call on a query therefore hits the database at that moment and hands back a single value.
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Int64 pair for avg. Like the Int16 and Int32 pairs, it declares a result of the element type
    /// made nullable, here Int64?.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int64? Avg(IEnumerable<Int64> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Int64? Avg(IEnumerable<Int64?> arg)
    {
      // The connection and context used on the provider path are those the ObjectQuery already
      // belongs to, reached through its Provider. This class holds no context or connection of its
      // own.
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// float here is System.Single. Its avg pair uses float? as the tested query type, the type
    /// passed to Execute and the declared result.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static float? Avg(IEnumerable<float> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static float? Avg(IEnumerable<float?> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Double pair for avg, following the same rule: Double? is tested, executed and returned.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Double? Avg(IEnumerable<Double> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Double? Avg(IEnumerable<Double?> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Decimal pair for avg, which is the last numeric element type of this group before the single
    /// String overload.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Decimal? Avg(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static Decimal? Avg(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// String is a reference type, so one overload covers both null and non-null elements. The
    /// tested type is ObjectQuery&lt;String&gt;, not a Nullable wrapper, because the result type is
    /// String itself.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "avg")]
    public static String Avg(IEnumerable<String> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function count. Every count overload returns Int64? whatever the element type, and
    /// each body tests for and executes as Int64?. Count accepts the widest set of element types in
    /// the class, alongside group_concat. These are the six numeric types, then String, DateTime,
    /// Guid and Byte[], with nullable twins for the value types, 18 overloads in all.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int16> arg)
    {
      // Int64? is the tested and executed type here and in every count overload below, matching
      // the declared result and not the element type.
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int16?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int32> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int32?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int64> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Int64?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Decimal pair for count, still declared as Int64?. Only the element type in the parameter
    /// changes from the integer overloads above.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Double and float pairs follow, again with the same Int64? result. Floating element types
    /// make no difference to the declared count type.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Double> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Double?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<float> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<float?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Single String overload, since a reference type has no Nullable form. Its shape otherwise
    /// matches the numeric count overloads.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<String> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// DateTime pair for count. Avg, sum and total have no DateTime overloads, so a DateTime
    /// sequence can be passed to count, max, min and group_concat only.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<System.DateTime> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<System.DateTime?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Guid pair. Guid sequences are accepted only by count and group_concat. No avg, max, min, sum
    /// or total overload takes IEnumerable&lt;Guid&gt;, so such a call does not compile against
    /// this class.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<System.Guid> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<System.Guid?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Byte[] is a reference type, so a single overload covers it. Count and group_concat are the
    /// only store names in the class that accept byte array sequences.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "count")]
    public static Int64? Count(IEnumerable<Byte[]> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function max. As with avg, the result is the element type made nullable. The element
    /// types are Int16, Int32, Int64, Decimal, Double, float, DateTime and String, which is the avg
    /// set plus DateTime.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int16? Max(IEnumerable<Int16> arg)
    {
      // Int16? is the tested query type, the type passed to Execute and the declared result here.
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int16? Max(IEnumerable<Int16?> arg)
    {
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int32? Max(IEnumerable<Int32> arg)
    {
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int32? Max(IEnumerable<Int32?> arg)
    {
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int64? Max(IEnumerable<Int64> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Int64? Max(IEnumerable<Int64?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Decimal pair for max, whose result stays Decimal? as the element type made nullable.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Decimal? Max(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Decimal? Max(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "max")]
    public static Double? Max(IEnumerable<Double> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static Double? Max(IEnumerable<Double?> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "max")]
    public static float? Max(IEnumerable<float> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static float? Max(IEnumerable<float?> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Neither this body nor any other code in the class compares DateTime values. Inside a query,
    /// the ordering comes from the store's max over the mapped column, and a direct call only
    /// forwards to the provider or throws.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "max")]
    public static System.DateTime? Max(IEnumerable<System.DateTime> arg)
    {
      ObjectQuery<System.DateTime?> source = arg as ObjectQuery<System.DateTime?>;
      if ((arg is ObjectQuery<System.DateTime?>))
        return ((IQueryable)source).Provider.Execute<System.DateTime?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "max")]
    public static System.DateTime? Max(IEnumerable<System.DateTime?> arg)
    {
      ObjectQuery<System.DateTime?> source = arg as ObjectQuery<System.DateTime?>;
      if ((arg is ObjectQuery<System.DateTime?>))
        return ((IQueryable)source).Provider.Execute<System.DateTime?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Single String overload for max, tested and executed as ObjectQuery&lt;String&gt; and String.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "max")]
    public static String Max(IEnumerable<String> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function min, with exactly the same element types, result types and order as the max
    /// group above. Any overload added to one group has a matching place in the other.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int16? Min(IEnumerable<Int16> arg)
    {
      // Same body as the max overload for Int16. Only the store name in the attribute differs, and
      // GetCurrentMethod makes the built call name this min overload.
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int16? Min(IEnumerable<Int16?> arg)
    {
      ObjectQuery<Int16?> source = arg as ObjectQuery<Int16?>;
      if ((arg is ObjectQuery<Int16?>))
        return ((IQueryable)source).Provider.Execute<Int16?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int32? Min(IEnumerable<Int32> arg)
    {
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int32? Min(IEnumerable<Int32?> arg)
    {
      ObjectQuery<Int32?> source = arg as ObjectQuery<Int32?>;
      if ((arg is ObjectQuery<Int32?>))
        return ((IQueryable)source).Provider.Execute<Int32?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int64? Min(IEnumerable<Int64> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Int64? Min(IEnumerable<Int64?> arg)
    {
      ObjectQuery<Int64?> source = arg as ObjectQuery<Int64?>;
      if ((arg is ObjectQuery<Int64?>))
        return ((IQueryable)source).Provider.Execute<Int64?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "min")]
    public static Decimal? Min(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Decimal? Min(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "min")]
    public static Double? Min(IEnumerable<Double> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static Double? Min(IEnumerable<Double?> arg)
    {
      ObjectQuery<Double?> source = arg as ObjectQuery<Double?>;
      if ((arg is ObjectQuery<Double?>))
        return ((IQueryable)source).Provider.Execute<Double?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "min")]
    public static float? Min(IEnumerable<float> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static float? Min(IEnumerable<float?> arg)
    {
      ObjectQuery<float?> source = arg as ObjectQuery<float?>;
      if ((arg is ObjectQuery<float?>))
        return ((IQueryable)source).Provider.Execute<float?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// DateTime pair for min. As with max, the comparison is done by the store, not by this code.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "min")]
    public static System.DateTime? Min(IEnumerable<System.DateTime> arg)
    {
      ObjectQuery<System.DateTime?> source = arg as ObjectQuery<System.DateTime?>;
      if ((arg is ObjectQuery<System.DateTime?>))
        return ((IQueryable)source).Provider.Execute<System.DateTime?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "min")]
    public static System.DateTime? Min(IEnumerable<System.DateTime?> arg)
    {
      ObjectQuery<System.DateTime?> source = arg as ObjectQuery<System.DateTime?>;
      if ((arg is ObjectQuery<System.DateTime?>))
        return ((IQueryable)source).Provider.Execute<System.DateTime?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Last min overload. String sequences bind here, and the result is String rather than a
    /// Nullable type.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "min")]
    public static String Min(IEnumerable<String> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function sum. Unlike avg, max and min, every sum overload returns Decimal? whatever
    /// the element type, so an int column summed through Sum(IEnumerable&lt;Int32&gt;) comes back
    /// as Decimal?. That result type can hold a total such as 2,147,483,647 + 1 = 2,147,483,648,
    /// which exceeds Int32.MaxValue. The element types are Int16, Int32, Int64, Double, float and
    /// Decimal, each with a nullable twin.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int16> arg)
    {
      // Decimal? is the tested and executed type in all twelve sum overloads, set by the declared
      // result rather than by the element type of arg.
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int16?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int32> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int32?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int64> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Int64?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Floating element types still produce Decimal? here. A caller wanting double or float has to
    /// convert the returned value.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Double> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Double?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<float> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<float?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "sum")]
    public static Decimal? Sum(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function total, declared with the same twelve element types, order and Decimal? result
    /// as the sum group. The two differ only in the store name written in the attribute, so any
    /// difference in what they return comes from the store functions themselves.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int16> arg)
    {
      // Identical to the sum body for Int16. GetCurrentMethod is what makes the built call name
      // total instead of sum.
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int16?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int32> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int32?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int64> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Int64?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Double and float pairs for total, both returning Decimal? like the integer pairs above.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Double> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Double?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<float> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<float?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Decimal> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "total")]
    public static Decimal? Total(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<Decimal?> source = arg as ObjectQuery<Decimal?>;
      if ((arg is ObjectQuery<Decimal?>))
        return ((IQueryable)source).Provider.Execute<Decimal?>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Store function group_concat. Every overload returns String. The element types are the same
    /// eighteen as count, in the same order: the six numeric types, String, DateTime, Guid and
    /// Byte[], with nullable twins for the value types.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int16> arg)
    {
      // Because the result is String, the tested query type is ObjectQuery<String> with no
      // Nullable wrapper, and Execute<String> yields the concatenated text as one value.
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int16?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int32> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int32?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Concatenates Int64 values. The string in the attribute decides which SQL function a query
    /// asks for.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int64> arg)
    {
      // As everywhere else, source is only dereferenced inside the branch, where the is test
      // guarantees it is not null.
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    /// <summary>
    /// This is the nullable twin of the Int64 overload above and maps to the same store name,
    /// group_concat.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Int64?> arg)
    {
      // Execute<String> runs at once on the provider path, so a direct call issues its query
      // immediately rather than returning a composable query.
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Decimal pair for group_concat. Numeric element types still give a String result, so no
    /// numeric conversion is done by this code.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Decimal> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Decimal?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Double and float pairs follow with the same String result. Formatting of the numbers in the
    /// text is left to the store.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Double> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Double?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<float> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<float?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// String elements take a single overload. This is the only group_concat overload whose element
    /// type already matches its String result.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<String> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// DateTime pair for group_concat. How the dates are rendered in the concatenated text is
    /// decided in the store, not here.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<System.DateTime> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<System.DateTime?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Guid pair for group_concat, the other store name besides count that takes Guid sequences.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<System.Guid> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<System.Guid?> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Byte[] elements have no nullable twin. This single overload is the last one in the class
    /// and, like the rest of its group, returns String.
    /// </summary>
    [DbFunction("Devart.Data.SQLite", "group_concat")]
    public static String GroupConcat(IEnumerable<Byte[]> arg)
    {
      ObjectQuery<String> source = arg as ObjectQuery<String>;
      if ((arg is ObjectQuery<String>))
        return ((IQueryable)source).Provider.Execute<String>(Expression.Call(((MethodInfo)MethodBase.GetCurrentMethod()),
          Expression.Constant(arg)));
      throw NotSupportedException();
    }

    /// <summary>
    /// Builds rather than throws the exception, so each caller writes throw NotSupportedException()
    /// and a new instance is created per call. In expression position inside this class, the name
    /// NotSupportedException resolves to this method. In type position, as in the return type and
    /// the new expression below, it still means System.NotSupportedException.
    /// </summary>
    private static NotSupportedException NotSupportedException()
    {
      // A call placed inside a LINQ to Entities query is translated through the DbFunction
      // attribute and never enters a body. This exception therefore means the method ran as
      // ordinary C# on an argument that failed the ObjectQuery type test.
      return new NotSupportedException("This function can only be invoked from LINQ to Entities.");
    }
  }
}
