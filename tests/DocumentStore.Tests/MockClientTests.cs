/*
 * Exercises the in-memory MockClient, which keeps documents in a tree of slash-separated keys,
 * together with their links, attachments, secrets and audit entries. xUnit builds a new instance
 * of this class for every test, so each test starts from an empty store. Tests therefore reuse
 * short keys such as "k" without clashing. Missing items surface as a
 * DocumentStoreClientException, and StatusOf reduces that exception to its status code. Bulk reads
 * are the exception to this: they report each item's status instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Obrotro.Xaxd.Cloud.DocumentStore;
using Obrotro.Xaxd.Cloud.DocumentStore.Models;
using Obrotro.Xaxd.Utils.Strings;
using Xunit;

namespace DocumentStore.Tests
{
    /// <summary>The document store: the in-memory mock of the document-store client.</summary>
    public class MockClientTests
    {
        /// <summary>
        /// One fresh client per test; the base address only fills the required configuration.
        /// </summary>
        private readonly MockClient _client = new MockClient(new DocumentStoreClientConfiguration { BaseAddress = new Uri("http://127.0.0.1/") });

        /// <summary>
        /// ThrowsAsync fails the test if the call completes or throws any other type, so callers
        /// get a status code only when the client really raised its own exception.
        /// </summary>
        private static async Task<int> StatusOf(Func<Task> call) => (await Assert.ThrowsAsync<DocumentStoreClientException>(call)).StatusCode;

        [Fact]
        public async Task Documents_are_stored_read_listed_and_deleted()
        {
            await _client.UpsertDocumentAsync("conf/sites/site1", new { Name = "Site 1" });
            await _client.UpsertDocumentAsync("conf/sites/site2", new { Name = "Site 2" });

            Assert.Equal("Site 1", (string)(await _client.GetDocumentAsync("conf/sites/site1")).Values["Name"]);
            // Children come back as names relative to the parent, sorted, not as full keys; a
            // limit is passed because a listing without one returns nothing (see the last test).
            Assert.Equal(new[] { "site1", "site2" }, await _client.GetDocumentChildrenAsync("conf/sites", limit: 10));
            // Depth 2 from "conf" reaches the documents: conf holds one child, sites, whose
            // children carry full keys.
            var tree = await _client.HkmvGetAsync("conf", depth: 2);
            Assert.Equal(new[] { "conf/sites/site1", "conf/sites/site2" }, tree.Children.Single().Children.Select(c => c.Key));

            // A delete returns the document it removed.
            Assert.Equal("conf/sites/site2", (await _client.DeleteDocumentAsync("conf/sites/site2", false)).Key);
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAsync("conf/sites/site2")));
            Assert.Equal(new[] { "site1" }, await _client.GetDocumentChildrenAsync("conf/sites", limit: 10));
        }

        [Fact]
        public async Task Keys_are_tree_paths_whose_missing_ancestors_are_created_and_whose_writes_bump_leaf_and_parent()
        {
            // The key is normalised before storing: "/a//b/c/" drops its leading, trailing and
            // doubled slashes to become "a/b/c", with Self "c" and Parent "a/b".
            var leaf = await _client.UpsertDocumentAsync("/a//b/c/", 1);
            Assert.Equal(("a/b/c", "c", "a/b", 1L), (leaf.Key, leaf.Self, leaf.Parent, leaf.Version));
            var ancestor = await _client.GetDocumentAsync("a/b");
            // Missing ancestors are created as empty documents with null Values.
            Assert.Null(ancestor.Values);

            leaf = await _client.UpsertDocumentAsync("a/b/c", 2);
            // The ETag is the Sha1 extension applied to Self, a colon and the version: the second
            // write gives version 2, so it hashes "c:2".
            Assert.Equal((2L, "c:2".Sha1(), 2), (leaf.Version, leaf.ETag, (int)leaf.Values));
            // Each write bumps the leaf and its direct parent only: a/b went from 1 to 2 with the
            // second write, while a stays at 1.
            Assert.Equal(2L, (await _client.GetDocumentAsync("a/b")).Version);
            Assert.Equal(1L, (await _client.GetDocumentAsync("a")).Version);
        }

        [Fact]
        public async Task A_key_with_children_is_deleted_only_recursively()
        {
            await _client.UpsertDocumentAsync("p/q", "v");

            // A non-recursive delete of a key with children throws InvalidOperationException, not
            // a status-coded error, and leaves the child in place.
            await Assert.ThrowsAsync<InvalidOperationException>(() => _client.DeleteDocumentAsync("p", false));
            Assert.Equal("v", (string)(await _client.GetDocumentAsync("p/q")).Values);

            await _client.DeleteDocumentAsync("p", true);
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAsync("p/q")));
            // Deleting the key again, even recursively, reports 404 because nothing is left.
            Assert.Equal(404, await StatusOf(() => _client.DeleteDocumentAsync("p", true)));
        }

        [Fact]
        public async Task Missing_keys_secrets_and_attachments_are_not_found()
        {
            await _client.UpsertDocumentAsync("k", "v");

            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAsync("nope")));
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentSecretAsync("k", "s")));
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAttachmentAsync("k", "a")));
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAuditAsync("nope")));

            // Bulk reads never throw for a missing key; each result carries its own status, in
            // query order, and the failed one holds an exception whose message says not found.
            var results = await _client.GetDocumentsAsync(new[] { new DocumentBulkQuery { Key = "k" }, new DocumentBulkQuery { Key = "nope" } });
            Assert.Equal(new[] { 200, 404 }, results.Select(r => r.HttpStatusCode));
            Assert.Contains("not found", results.Last().Exception.Message);

            // The hierarchical bulk read follows the same per-item rule.
            var bulk = await _client.HkmvBulKGetAsync(new[]
            {
                new BulkQueryParams { Key = "k", OperationScope = HierarchicalKeyMultiValueKeyOperationScope.SingleKeyWithMultiValue },
                new BulkQueryParams { Key = "nope", OperationScope = HierarchicalKeyMultiValueKeyOperationScope.SingleKeyWithMultiValue },
            });
            Assert.Equal(new[] { 200, 404 }, bulk.Select(r => r.HttpStatusCode));
        }

        [Fact]
        public async Task Links_read_and_write_through_to_their_target_and_are_listed_while_they_point_there()
        {
            await _client.UpsertDocumentAsync("t", new { X = 1 });
            var link = await _client.SetDocumentSymbolicLinkAsync("l", "t");
            // Creating a link returns the target's content along with the target key.
            Assert.Equal(("t", 1), (link.SymbolicLinkTarget, (int)link.Values["X"]));

            // Writes under the link path land under the target: "l/child" is stored as "t/child",
            // and later the delete through the link removes it there.
            await _client.UpsertDocumentAsync("l/child", 2);
            Assert.Equal(2, (int)(await _client.GetDocumentAsync("t/child")).Values);
            await _client.PatchDocumentAsync("l", new DocumentPatchParams { Operations = "[{\"op\":\"replace\",\"path\":\"/X\",\"value\":3}]" });
            Assert.Equal(3, (int)(await _client.GetDocumentAsync("l")).Values["X"]);
            await _client.DeleteDocumentAsync("l/child", false);
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentAsync("t/child")));

            await _client.SetDocumentSymbolicLinkAsync("m", "t");
            // Links to a target are listed sorted; sinceLink skips everything up to and including
            // "l".
            Assert.Equal(new[] { "l", "m" }, await _client.GetDocumentSymbolicLinksAsync("t"));
            Assert.Equal(new[] { "m" }, await _client.GetDocumentSymbolicLinksAsync("t", sinceLink: "l"));
            await _client.DeleteDocumentSymbolicLinkAsync("l");
            Assert.Equal(new[] { "m" }, await _client.GetDocumentSymbolicLinksAsync("t"));

            // Linking to a key that doesn't exist is a 404.
            Assert.Equal(404, await StatusOf(() => _client.SetDocumentSymbolicLinkAsync("n", "missing")));
        }

        [Fact]
        public async Task The_audit_trail_is_the_latest_write_within_the_asked_window()
        {
            var doc = await _client.UpsertDocumentAsync("k", "v");
            // The audit time is compared in Unix milliseconds, so LastModified is converted the
            // same way.
            var at = new DateTimeOffset(doc.LastModified).ToUnixTimeMilliseconds();

            var entry = Assert.Single(await _client.GetDocumentAuditAsync("k"));
            Assert.Equal(("k", doc.ETag, at), (entry.Key, entry.ETag, entry.TimeStamp.ToUnixTimeMilliseconds()));
            // The window includes both ends: start and stop both equal to the write time still
            // return the entry, while a stop one millisecond earlier excludes it.
            Assert.Single(await _client.GetDocumentAuditAsync("k", startEpochMs: at, stopEpochMs: at));
            Assert.Empty(await _client.GetDocumentAuditAsync("k", stopEpochMs: at - 1));
            // Filtering by a transaction id that no write carries gives an empty trail.
            Assert.Empty(await _client.GetDocumentAuditAsync("k", transactionId: "tx"));
        }

        [Fact]
        public async Task Attachments_are_copied_in_and_out_and_listed_in_pages()
        {
            await _client.UpsertDocumentAsync("k", "v");
            foreach (var name in new[] { "c", "a", "b" })
            {
                // Each attachment's content is its name doubled in UTF-8, so "b" stores "bb" and
                // every attachment is two bytes long.
                await _client.UpsertDocumentAttachmentAsync("k", name, new FileParameter(new MemoryStream(Encoding.UTF8.GetBytes(name + name))));
            }
            // The returned file is disposed after reading, which closes its stream.
            using (var file = await _client.GetDocumentAttachmentAsync("k", "b"))
            {
                Assert.Equal("bb", new StreamReader(file.Stream).ReadToEnd());
            }

            // Attachments are listed sorted by name whatever the insertion order; with limit 2 the
            // first page is a and b, and the token is the last name returned.
            var page = await _client.EnumerateDocumentAttachmentAsync("k", limit: 2);
            Assert.Equal(new[] { "a", "b" }, page.Attachments.Select(a => a.Name));
            Assert.Equal("b", page.ContinuationToken);
            page = await _client.EnumerateDocumentAttachmentAsync("k", page.ContinuationToken, 2);
            Assert.Equal(new[] { "c" }, page.Attachments.Select(a => a.Name));
            // A null token means the listing is complete.
            Assert.Null(page.ContinuationToken);

            // The delete returns the removed attachment's metadata, here a size of 2 bytes for
            // "aa".
            Assert.Equal(2, (await _client.DeleteDocumentAttachmentAsync("k", "a")).Size);
            // Unlike a children listing, enumerating attachments without a limit returns all of
            // them.
            Assert.Equal(new[] { "b", "c" }, (await _client.EnumerateDocumentAttachmentAsync("k")).Attachments.Select(a => a.Name));
        }

        [Fact]
        public async Task Secrets_match_names_without_case_and_expired_ones_are_hidden()
        {
            await _client.UpsertDocumentAsync("k", "v");
            await _client.UpsertDocumentSecretAsync("k", new DocumentSecretParams { Name = "Pwd", Value = "1", ExpiresAt = DateTime.UtcNow.AddHours(1) });
            // Secret names match without regard to case, so "pwd" updates the secret first stored
            // as "Pwd": version 2, value 2, and the stored name keeps its first casing.
            var updated = await _client.UpsertDocumentSecretAsync("k", new DocumentSecretParams { Name = "pwd", Value = "2", ExpiresAt = DateTime.UtcNow.AddHours(1) });
            Assert.Equal(("2", 2L), (updated.Value, updated.Version));

            await _client.UpsertDocumentSecretAsync("k", new DocumentSecretParams { Name = "old", Value = "x", ExpiresAt = DateTime.UtcNow.AddHours(-1) });
            // The expired secret is left out of the enumeration and is a 404 on direct read.
            Assert.Equal(new[] { "Pwd" }, (await _client.EnumerateDocumentSecretAsync("k")).Select(s => s.Name));
            Assert.Equal(404, await StatusOf(() => _client.GetDocumentSecretAsync("k", "old")));
        }

        [Fact]
        public async Task A_patch_applies_its_operations_in_order_and_one_whose_test_fails_changes_nothing()
        {
            await _client.UpsertDocumentAsync("site", new { Name = "Site 1", Port = 8080 });

            // Operations apply in sequence, and the whole patch counts as one write, moving the
            // version from 1 to 2.
            var doc = await _client.PatchDocumentAsync("site", new DocumentPatchParams { Operations =
                "[{\"op\":\"replace\",\"path\":\"/Port\",\"value\":8081},{\"op\":\"add\",\"path\":\"/Owner\",\"value\":\"ann\"}]" });
            Assert.Equal((8081, "ann", 2L), ((int)doc.Values["Port"], (string)doc.Values["Owner"], doc.Version));

            // The remove runs first and then the test operation fails against Port 8081; the whole
            // patch is discarded, so Owner and version 2 are unchanged when read back.
            await Assert.ThrowsAsync<Microsoft.AspNetCore.JsonPatch.Exceptions.JsonPatchException>(() => _client.PatchDocumentAsync("site", new DocumentPatchParams {
                Operations = "[{\"op\":\"remove\",\"path\":\"/Owner\"},{\"op\":\"test\",\"path\":\"/Port\",\"value\":8080}]" }));
            doc = await _client.GetDocumentAsync("site");
            Assert.Equal((8081, "ann", 2L), ((int)doc.Values["Port"], (string)doc.Values["Owner"], doc.Version));
        }

        [Fact]
        public async Task Children_are_filtered_by_pattern_and_paged_after_a_named_child()
        {
            foreach (var name in new[] { "vm2", "vm1", "db1" })
            {
                await _client.UpsertDocumentAsync("s/" + name, name);
            }

            // The pattern is a wildcard on child names, sorted in the result.
            Assert.Equal(new[] { "vm1", "vm2" }, await _client.GetDocumentChildrenAsync("s", "vm*", limit: 10));
            // sinceChild starts after the named child in sorted order (db1, vm1, vm2), so limit 1
            // yields vm1.
            Assert.Equal(new[] { "vm1" }, await _client.GetDocumentChildrenAsync("s", sinceChild: "db1", limit: 1));
            Assert.Empty(await _client.GetDocumentChildrenAsync("s"));
            // A sinceChild that isn't an existing child throws ArgumentOutOfRangeException.
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => _client.GetDocumentChildrenAsync("s", sinceChild: "x", limit: 1));
        }
    }
}
