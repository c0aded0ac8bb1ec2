/*
 * Tests that the deprecated static paths find reglament data prototypes and definitions through
 * the global CommonServiceLocator, keyed by the prefix of the serialized text. The constructor
 * installs this instance's NamedLocator as the global provider and clears the ReglamentData cache,
 * and Dispose undoes both in the same order. NamedLocator counts its lookups, so a test can assert
 * how many times resolution really happened.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	/// <summary>
	/// The empty class is only the carrier of the collection name that the [Collection] attribute
	/// below refers to.
	/// </summary>
	[CollectionDefinition("ServiceLocator", DisableParallelization = true)]
	public class ServiceLocatorCollection
	{
	}

	/// <summary>
	/// Пути через ServiceLocator.Current: статическое состояние, поэтому не параллельно с прочими
	/// </summary>
	[Collection("ServiceLocator")]
	public class ServiceLocatorTests : IDisposable
	{
		private readonly TestReglament _reglament = new TestReglament();
		private readonly NamedLocator _locator = new NamedLocator();

		public ServiceLocatorTests()
		{
			// The lambda captures this test's own locator, so registrations never carry over
			// between tests.
			ServiceLocator.SetLocatorProvider(() => _locator);
			// The first test counts resolutions from zero, and it would see none if a prototype
			// cached by an earlier test were still held.
			ReglamentData.ResetCache();
		}

		public void Dispose()
		{
			ReglamentData.ResetCache();
			ServiceLocator.SetLocatorProvider(null);
		}

		[Fact]
		public void DeserializeData_ResolvesPrototypeByPrefixOnceUntilReset()
		{
			// "invoice:1:" is TestReglament's Name and Version followed by colons, and it is the
			// prefix that DeserializeData is expected to split off and use as the lookup key.
			_locator.Register<ReglamentData>("invoice:1:", new UniDefinitionBasedReglamentData(_reglament));

#pragma warning disable 618
			var first = ReglamentData.DeserializeData("invoice:1:1_1_1_1");
			var second = ReglamentData.DeserializeData("invoice:1:1_2_2_0");
			Assert.True(first.ContainsCompletedTransaction(_reglament.Invoice));
			Assert.False(second.ContainsTransaction(_reglament.Invoice));
			// Two texts with the same prefix, yet the locator was hit only once.
			Assert.Equal(1, _locator.Resolved);
			ReglamentData.ResetCache();
			// A prefix with an empty body still triggers a fresh lookup after the reset, so the
			// counter reaches 2.
			ReglamentData.DeserializeData("invoice:1:");
			Assert.Equal(2, _locator.Resolved);

			Assert.Throws<ReglamentSerializationException>(() => ReglamentData.DeserializeData("noprefix"));
			var unknown = Assert.Throws<ReglamentSerializationException>(() => ReglamentData.DeserializeData("other:1:1_1_1_1"));
			// The unknown key throws KeyNotFoundException inside DoGetInstance,
			// ServiceLocatorImplBase wraps it as ActivationException, and DeserializeData wraps
			// that again.
			Assert.IsType<ActivationException>(unknown.InnerException);
#pragma warning restore 618
		}

		[Fact]
		public void UniReglamentData_ResolvesItsDefinitionByPrefix()
		{
			_locator.Register<IReglamentDefinition>("invoice:1:", _reglament);

#pragma warning disable 618
			var data = new UniReglamentData("invoice:1:");
#pragma warning restore 618
			// The records are separated by ';', and their leading parts match Invoice's and
			// Receipt's serialized ids, which satisfies the All success set.
			data.Deserialize("invoice:1:1_1_1_1;1_2_2_1");

			Assert.Same(_reglament, data.Definition);
			Assert.Equal(CompletionResult.Succeed, data.Result);
			Assert.Equal("invoice:1:1_1_1_1;1_2_2_1", data.Clone().Serialize());
		}

		[Fact]
		public void ObsoleteDefinitionSerialization_ResolvesReglamentByPrefix()
		{
			_locator.Register<IReglamentDefinition>("invoice:1:", _reglament);

#pragma warning disable 618
			string text = _reglament.Receipt.Serialize();
			Assert.Equal("invoice:1:1_2_2", text);
			Assert.Same(_reglament.Receipt, ReglamentTransactionDefinition.Deserialize(text));
			// Unlike DeserializeData, this path lets ActivationException through unwrapped.
			Assert.Throws<ActivationException>(() => ReglamentTransactionDefinition.Deserialize("other:1:1_2_2"));
#pragma warning restore 618
		}

		/// <summary>
		/// Контейнер приложения - вызывающего: именованные регистрации
		/// </summary>
		private sealed class NamedLocator : ServiceLocatorImplBase
		{
			/// <summary>
			/// Keying by type and name lets one prefix hold both a ReglamentData prototype and an
			/// IReglamentDefinition.
			/// </summary>
			private readonly Dictionary<(Type, string), object> _instances = new Dictionary<(Type, string), object>();

			public int Resolved { get; private set; }

			public void Register<T>(string key, T instance)
			{
				_instances[(typeof(T), key)] = instance;
			}

			protected override object DoGetInstance(Type serviceType, string key)
			{
				// The counter is incremented before the lookup, so failed lookups are counted too.
				Resolved++;
				return _instances[(serviceType, key)];
			}

			protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
			{
				// GetAllInstances is not used by these paths, so any such call fails.
				throw new NotSupportedException();
			}
		}
	}
}
