// Stand-in for NHibernate 1.x: the namespace NHibernate.Expression moved to NHibernate.Criterion in
// NHibernate 2.0 and later; files that still import the old namespace take the same names from the new one.
global using NHibernate.Criterion;

namespace NHibernate.Expression
{
}
