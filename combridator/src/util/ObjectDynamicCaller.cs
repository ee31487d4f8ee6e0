/*
 * Creates configurable components from class names held as strings. Each get method passes its
 * name and at most one argument to crear and returns the new object untyped, so callers must cast
 * it. crear takes the first assembly, in the order the domain lists them, that defines a type with
 * exactly that full name, so a class whose assembly is not yet loaded is not found.
 */
using com.bridator.connection;
using com.bridator.dto;
using org.jpos.iso;

namespace com.bridator.util
{
	/// <summary>
	/// Builds an object of a class named at run time, found among the program's loaded
	/// assemblies: with the argument the caller passes when the class has such a constructor,
	/// else with none.
	/// </summary>
	public class ObjectDynamicCaller : java.lang.Object
	{
		public virtual object getHelper(string clase, VALVIDORConnection connection)
		{
			return crear(clase, connection);
		}

		public virtual object getFormatter(string clase, VALVIDORConnection connection)
		{
			return crear(clase, connection);
		}

		public virtual object getChannel(string clase, ISOPackager packager)
		{
			return crear(clase, packager);
		}

		public virtual object getPackager(string clase)
		{
			return crear(clase, null);
		}

		public virtual object getListener(string clase, ServerDTO serverDTO)
		{
			return crear(clase, serverDTO);
		}

		private static object crear(string clase, object argumento)
		{
			global::System.Type type = null;
			foreach (global::System.Reflection.Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(clase);
				if (type != null)
				{
					break;
				}
			}
			if (type == null)
			{
				throw new java.lang.ClassNotFoundException(clase);
			}
			try
			{
				if (argumento != null)
				{
					foreach (global::System.Reflection.ConstructorInfo constructor in type.GetConstructors())
					{
						global::System.Reflection.ParameterInfo[] parametros = constructor.GetParameters();
						// IsInstanceOfType also accepts a parameter typed as a base class or
						// interface of the argument. A null argument, which getPackager always
						// passes, skips this search, so the class then needs a public
						// parameterless constructor.
						if (parametros.Length == 1 && parametros[0].ParameterType.IsInstanceOfType(argumento))
						{
							return constructor.Invoke(new object[] { argumento });
						}
					}
				}
				if (type.GetConstructor(global::System.Type.EmptyTypes) == null)
				{
					throw new java.lang.InstantiationException(clase);
				}
				return global::System.Activator.CreateInstance(type);
			}
			catch (global::System.Reflection.TargetInvocationException e)
			{
				// Rethrows the constructor's own exception with its stack trace instead of the
				// reflection wrapper; the throw after it is never reached.
				global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
