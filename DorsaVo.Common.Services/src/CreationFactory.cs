using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using Ninject;
using Ninject.Modules;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Ninject implementation of IoC.
	/// </summary>
	public sealed class CreationFactory : IDisposable
	{
		#region Privates

		/// <summary>
		/// Created lazily on the first read of Factory, and the same instance is returned from then
		/// on.
		/// </summary>
		private static CreationFactory factory = null;
		private static readonly object padlock = new Object();
		private readonly List<TrackItem> factoryCreatedObjects;
		private bool initialized;
		private readonly NinjectSettings ninjectSettings;
		private IState state;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		private CreationFactory()
		{
			ninjectSettings = new NinjectSettings();
			// Ninject injects members marked with this assembly's InjectAttribute in place of its
			// own attribute.
			ninjectSettings.InjectAttribute = typeof(InjectAttribute);
			Kernel = new StandardKernel(ninjectSettings);

			factoryCreatedObjects = new List<TrackItem>();
			CompositionRootAssemblies = new List<Assembly>();
		}

		/// <summary>
		/// Gets a list of Assemblies that will be loaded and searched for IOC Modules..
		/// </summary>
		public List<Assembly> CompositionRootAssemblies
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the Singleton instance of the CreationFactory.
		/// </summary>
		public static CreationFactory Factory
		{
			get
			{
				// The lock makes the lazy creation happen once when several threads read Factory
				// at the same time.
				lock (padlock)
				{
					if (factory == null)
					{
						factory = new CreationFactory();
					}

					return factory;
				}
			}
		}

		/// <summary>
		/// Indicates whether the Common UX dll references should be included.
		/// </summary>
		/// <remarks>
		/// Use this flag when you do not intend to use the Common UX components and you want to eliminate the WPF dependency.
		/// </remarks>
		public bool IncludeCommonUx
		{
			get;
			set;
		}

		private IKernel Kernel
		{
			get;
			set;
		}

		private IState State
		{
			get
			{
				if (state == null)
				{
					// GetInterfacedInstance returns null when IState cannot be resolved. A null
					// result is not cached, so each read tries again, and callers must check for
					// null.
					state = GetInterfacedInstance<IState>();
				}
				return state;
			}
		}

		/// <summary>
		/// Releases a reference to CreationFactory.
		/// </summary>
		public void Dispose()
		{
			// This runs before the kernel is disposed, while IState can still be resolved.
			CheckFactoryCreatedObjects();

			ILogger logger = GetInterfacedInstance<ILogger>();
			if (logger != null)
			{
				logger.Dispose();
			}

			Kernel.Dispose();
		}

		/// <summary>
		/// Forces the automatic creation of any instances managed by CreationFactory.
		/// </summary>
		public void ForceCreation()
		{
		}

		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <typeparam name="T">The desired type.</typeparam>
		/// <returns>A new instance of the type.</returns>
		public T Get<T>()
		{
			return Get<T>(CreationFactoryTrackReference.True);
		}

		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <typeparam name="T">The desired type.</typeparam>
		/// <param name="type">The Type to retrieve.</param>
		/// <returns>A new instance of the type.</returns>
		public T Get<T>(Type type)
		{
			// This guard makes sure the cast to T below cannot fail for a resolved instance.
			GuardAgainst.ArgumentIsNotAssignableFrom(type, typeof(T), "type");
			// The Type overload never tracks what it creates; AfterGet is called with False.
			return (T)Get(type);
		}

		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <param name="type">The desired type.</param>
		/// <returns>A new instance of the type.</returns>
		public object Get(Type type)
		{
			Initialize();

			object result = Kernel.Get(type);

			AfterGet(result, CreationFactoryTrackReference.False);

			return result;
		}
		
		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <typeparam name="T">The desired type.</typeparam>
		/// <param name="track">Whether or not to track the created item.</param>
		/// <returns>A new instance of the type.</returns>
		public T Get<T>(CreationFactoryTrackReference track)
		{
			Initialize();

			T result = Kernel.Get<T>();

			AfterGet(result, track);

			return result;
		}

		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <remarks>
		/// Bindings are searched in the order defined, and default bindings should be last in the CompositionRoot.
		/// </remarks>
		/// <typeparam name="T">The desired type. </typeparam>
		/// <param name="metaDataKey">The metaDataKey to use to locate a particular binding.</param>
		/// <param name="metaDataValue">The metaDataValue to use to locate a particular binding.</param>
		/// <returns>A new instance of the type, provided the binding was found.</returns>
		public T Get<T>(string metaDataKey, Type metaDataValue)
		{
			return Get<T>(CreationFactoryTrackReference.True, metaDataKey, metaDataValue);
		}

		/// <summary>
		/// Gets an instance of a type bound in CompositionRoot.
		/// </summary>
		/// <remarks>
		/// Bindings are searched in the order defined, and default bindings should be last in the CompositionRoot.
		/// </remarks>
		/// <typeparam name="T">The desired type.</typeparam>
		/// <param name="track">Whether or not to track the created item.</param>
		/// <param name="metaDataKey">The metaDataKey to use to locate a particular binding.</param>
		/// <param name="metaDataValue">The metaDataValue to use to locate a particular binding.</param>
		/// <returns>A new instance of the type, provided the binding was found.</returns>
		public T Get<T>(CreationFactoryTrackReference track, string metaDataKey, Type metaDataValue)
		{
			Initialize();

			T result = default(T);

			try
			{
				// This matches a binding only if its metadata has the key and the stored Type
				// equals metaDataValue.
				result = Kernel.Get<T>(metaData => (metaData.Has(metaDataKey) && metaData.Get<Type>(metaDataKey) == metaDataValue));

				AfterGet(result, track);
			}
			catch (InvalidOperationException operationException)
			{
				// Only InvalidOperationException is caught. The method then returns default(T),
				// which is null for reference types.
				EventBroker.LogException(String.Format("Could not create instance of type with metaDataKey: \"{0}\" and metaDataValue: \"{1}\". Exception Message: {2}", metaDataKey, metaDataValue, operationException.Message), operationException, LoggerLevel.Error);
			}

			return result;
		}

		/// <summary>
		/// Gets an instance of a service type bound in CompositionRoot. The service type is an interface bound to an instance.
		/// </summary>
		/// <typeparam name="T">The desired type to retrieve.</typeparam>
		/// <returns>A new instance of the type.</returns>
		public T GetInterfacedInstance<T>()
		{
			Initialize();
			T result;
			try
			{
				// On ActivationException the error is logged and default(T) is returned, so
				// callers get null instead of an exception.
				result = (T)Kernel.GetService(typeof(T));
			}
			catch (ActivationException activationError)
			{
				EventBroker.LogException(String.Format("Exception trying to access interface [{0}]: + {1}", typeof(T), activationError.Message), activationError, LoggerLevel.Error);
				result = default(T);
			}

			return result;
		}

		/// <summary>
		/// Releases an object from the factory.
		/// </summary>
		/// <param name="objectToRelease">The object to release.</param>
		/// <returns>Whether or not the release was successful.</returns>
		public bool Release(object objectToRelease)
		{
			GuardAgainst.ArgumentIsNull(objectToRelease, "objectToRelease");
			Trace.Write(String.Format("Releasing instance of {0} from the CreationFactory", objectToRelease));

			// This undoes the EventBroker.Register done in AfterGet.
			EventBroker.Unregister(objectToRelease);

			bool success = Kernel.Release(objectToRelease);

			if (State != null && State.GetState<bool>(Constants.StateKeyIsInDebugOrTestMode))
			{
				ClearDeadFactoryCreatedObjects();
			}

			return success;
		}

		#region Privates

		private void AfterGet(object result, CreationFactoryTrackReference track)
		{
			Trace.Write(String.Format("Getting instance of {0} from the CreationFactory", result));
			// Every instance is registered with EventBroker, whether it is tracked or not.
			EventBroker.Register(result);

			//only track in DEBUG, and remember that the IState can be null
			if (track == CreationFactoryTrackReference.True && State != null && State.GetState<bool>(Constants.StateKeyIsInDebugOrTestMode))
			{
				// This entry is pruned later, once the TrackItem reports it is no longer alive.
				factoryCreatedObjects.Add(new TrackItem(result));
			}
		}

		private void BuildCompositionRoot()
		{
			var types = new List<Type>();
			// The same list is used in both passes, so a type marked with both attributes is
			// loaded only once, in the core pass.
			BuildCompositionRoot(typeof(CreationFactoryModuleAttribute), types);

			if (IncludeCommonUx)
			{
				// UX modules are loaded in a second Kernel.Load, after all core modules.
				BuildCompositionRoot(typeof(CreationFactoryUxModuleAttribute), types);
			}
		}

		private void BuildCompositionRoot(Type moduleAttributeType, List<Type> types)
		{
			var modules = new List<INinjectModule>();
			foreach (Assembly assembly in CompositionRootAssemblies)
			{
				foreach (Type type in assembly.GetTypes())
				{
					//don't add the same type to the list more than once
					if (types.Contains(type))
						continue;

					// With inherit false, the attribute must be declared on the module type
					// itself, not on a base class.
					object[] attributes = type.GetCustomAttributes(moduleAttributeType, false);
					if (attributes.Length > 0)
					{
						// The type must implement INinjectModule and have a public parameterless
						// constructor. Otherwise the cast or the activation throws.
						modules.Add((INinjectModule)Activator.CreateInstance(type));
						types.Add(type);
					}
				}
			}

			Load(modules.ToArray());
		}

		private void CheckFactoryCreatedObjects()
		{
			//only track in DEBUG, and remember that the IState can be null
			if (State != null && State.GetState<bool>(Constants.StateKeyIsInDebugOrTestMode))
			{
				// Collecting first lets unreferenced instances report not alive before the list is
				// pruned.
				GarbageCollectionHelper.ForceCollect();

				ClearDeadFactoryCreatedObjects();

				var returnedObjects = new List<string>();
				foreach (TrackItem trackItem in factoryCreatedObjects)
				{
					if (trackItem.IsAlive)
					{
						returnedObjects.Add(trackItem.ToString());
					}
				}
			}
		}

		private void ClearDeadFactoryCreatedObjects()
		{
			// Walking backwards keeps indexes that are still unvisited from shifting when an entry
			// is removed.
			for (int i = factoryCreatedObjects.Count - 1; i >= 0; i--)
			{
				if (!factoryCreatedObjects[i].IsAlive)
				{
					bool remove = factoryCreatedObjects.Remove(factoryCreatedObjects[i]);
				}
			}
		}

		private void Initialize()
		{
			lock (padlock)
			{
				if (!initialized)
				{
					// The flag is set before building, so a module that reaches the factory while it
					// loads does not start a second build.
					initialized = true;
					BuildCompositionRoot();
				}
			}
		}

		private void Load(params INinjectModule[] modules)
		{
			Kernel.Load(modules);
		}

		#endregion

		/// <summary>
		/// Returns whether the type is bound in the container.
		/// </summary>
		/// <typeparam name="T">The interface type.</typeparam>
		/// <returns>Whether at least one binding exists for the type.</returns>
		public bool IsInterfaceBound<T>()
		{
			// This does not call Initialize. It reflects only bindings loaded so far, which is
			// what module Load methods rely on.
			int count = Kernel.GetBindings(typeof (T)).Count();
			return count > 0;
		}
	}
}
